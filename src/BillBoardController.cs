/*
 * Broadcasts the Fungus message "Billboard" on a right click while the player is inside this
 * trigger, tracking presence through trigger stay and exit.
 */
using Fungus;
using UnityEngine;

public class BillBoardController : MonoBehaviour
{

	// 숲길 가운데 게시판 스크립트
    private bool isPlayerIn = false;

    void Update()
    {
        // Mouse button 1 is the right button.
        if (isPlayerIn && Input.GetMouseButtonDown(1))
        {
            Flowchart.BroadcastFungusMessage("Billboard");
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player")
        {
			Debug.Log("Fungggggggggggggggggs");
            isPlayerIn = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if(other.tag == "Player")
        {
            isPlayerIn = false;
        }
    }
}
