using Fungus;
using UnityEngine;

public class tombController : MonoBehaviour
{
    public void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag.Equals("Player"))
        { 
        // Space while "Player" is inside the trigger broadcasts "trash".
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Flowchart.BroadcastFungusMessage("trash");
        }
        }
    }
}
