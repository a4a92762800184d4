/*
 * While a human-tagged collider is inside this trigger, a right-click broadcasts the Fungus
 * message "TalkToKnight2".
 */
using UnityEngine;
using Fungus;

public class Knight_say2 : MonoBehaviour
{
    private bool isHumanIn = false;

    void Update()
    {
        if (isHumanIn && Input.GetMouseButtonDown(1))
        {
            Flowchart.BroadcastFungusMessage("TalkToKnight2");
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "human")
        {
            isHumanIn = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "human")
        {
            isHumanIn = false;
        }
    }
}
