using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Fungus;

public class Knight_say1 : MonoBehaviour
{
    public GameObject torch;

    /// <summary>
    /// Right-click inside the trigger starts the knight talk and hands over the torch.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "human"){
            if (Input.GetMouseButtonDown(1)){
                Flowchart.BroadcastFungusMessage("TalkToKnight1");
                torch.SetActive(true);
                other.GetComponent<Animator>().Play("torch_takeout");
                // isTakeTorch is set one second after the takeout animation starts.
                StartCoroutine("setTakeTorch", other.gameObject);
            }
        }
    }

    IEnumerator setTakeTorch(GameObject o)
    {
        yield return new WaitForSeconds(1);
        o.GetComponent<Wmcontroller>().isTakeTorch = true;
    }
}
