/*
 * Lets a human-tagged collider light a fire by right-clicking while inside this trigger. isHumanIn
 * is set true in OnTriggerStay and false in OnTriggerExit. After burnSecond seconds, burnFire
 * shows the particle object, plays the door's DoorOpen state and swaps talk1 for talk2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartFire : MonoBehaviour
{
    public GameObject partical,door;
    public int fireIndex;
    public GameObject talk1, talk2;
    public float burnSecond = 2;
    private bool isHumanIn = false;
    void Update()
    {
        if (isHumanIn && Input.GetMouseButtonDown(1))
        {
            // Every click while inside starts another delayed burn, so the door animation and
            // dialogue swap can run again.
            StartCoroutine("burnFire");
            
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "human")
        {
            isHumanIn = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "human")
        {
            isHumanIn = false;
        }
    }
    IEnumerator burnFire()
    {
        yield return new WaitForSeconds(burnSecond);
        partical.SetActive(true);
        door.GetComponent<Animator>().Play("DoorOpen");
        talk1.SetActive(false);
        talk2.SetActive(true);
    }
}
