using UnityEngine;
using Fungus;

public class Knight_say2 : MonoBehaviour
{
    /// <summary>
    /// Right-click while the human is in the trigger starts the TalkToKnight2 dialogue.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "human")
        {
            if (Input.GetMouseButtonDown(1))
            {
                Flowchart.BroadcastFungusMessage("TalkToKnight2");
            }
        }
    }
}
