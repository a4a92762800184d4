/*
 * The first frame a human-tagged collider is inside, it broadcasts the Fungus message talkBoard
 * and then deactivates itself so it never fires again.
 */
using Fungus;
using UnityEngine;

public class teachSignalController : MonoBehaviour
{
    public void OnTriggerStay(Collider other)
    {
        if(other.tag=="human")
        {
            Flowchart.BroadcastFungusMessage("talkBoard");
            this.gameObject.SetActive(false);
        }
    }
}
