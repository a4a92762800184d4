/*
 * While a human-tagged collider stays in this trigger, a right-click broadcasts the Fungus message
 * "TalkToKnight1", shows the torch and plays "torch_takeout" on that human. One second later it
 * sets isTakeTorch on the human's Wmcontroller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Fungus;

public class Knight_say1 : MonoBehaviour
{
    public GameObject torch;
    private GameObject human;

    void Update()
    {
        if (human != null && Input.GetMouseButtonDown(1)){
            Flowchart.BroadcastFungusMessage("TalkToKnight1");
            torch.SetActive(true);
            human.GetComponent<Animator>().Play("torch_takeout");
            // The human is passed in, so the flag is still set if the human leaves the trigger
            // within that second.
            StartCoroutine("setTakeTorch", human);
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "human"){
            human = other.gameObject;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "human"){
            human = null;
        }
    }

    IEnumerator setTakeTorch(GameObject o)
    {
        yield return new WaitForSeconds(1);
        o.GetComponent<Wmcontroller>().isTakeTorch = true;
    }
}
