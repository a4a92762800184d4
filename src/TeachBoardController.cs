/*
 * Broadcasts the Fungus message teachBoard on each right click made while a human-tagged collider
 * is inside this trigger. The flag is set in OnTriggerStay and cleared on exit.
 */
using Fungus;
using UnityEngine;

public class TeachBoardController : MonoBehaviour
{
   public void teachBoard()
    {
    }
    private bool isHumanIn = false;

    void Update()
    {
        // A fresh broadcast goes out on every click, not only the first.
        if (isHumanIn && Input.GetMouseButtonDown(1))
        {
            Flowchart.BroadcastFungusMessage("teachBoard");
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
