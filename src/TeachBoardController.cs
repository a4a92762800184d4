using Fungus;
using UnityEngine;

public class TeachBoardController : MonoBehaviour
{
   public void teachBoard()
    {
    }
    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "human")
        {
            // Right-click while a "human" is inside the trigger broadcasts "teachBoard".
            if (Input.GetMouseButtonDown(1))
            {
                Flowchart.BroadcastFungusMessage("teachBoard");
            }
        }
    }
}
