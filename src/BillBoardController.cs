using Fungus;
using UnityEngine;

public class BillBoardController : MonoBehaviour
{

	// 숲길 가운데 게시판 스크립트

    public void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player")
        {
			Debug.Log("Fungggggggggggggggggs");
            // Fires only on a right click made while the player stays inside the trigger.
            if (Input.GetMouseButtonDown(1))
            {
                Flowchart.BroadcastFungusMessage("Billboard");
            }
        }
    }
}
