/*
 * Broadcasts the Fungus message trash each time Space is pressed while a Player-tagged collider is
 * in this trigger.
 */
using Fungus;
using UnityEngine;

public class tombController : MonoBehaviour
{
    private bool isPlayerIn = false;

    void Update()
    {
        // isPlayerIn is set on every OnTriggerStay frame and cleared in OnTriggerExit, so the key
        // only counts while the player is inside.
        if(isPlayerIn && Input.GetKeyDown(KeyCode.Space))
        {
            Flowchart.BroadcastFungusMessage("trash");
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag.Equals("Player"))
        { 
            isPlayerIn = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag.Equals("Player"))
        {
            isPlayerIn = false;
        }
    }
}
