/*
 * When the player enters this trigger, the scene switches to the boat ride. It replays the fade
 * and shows the boat's blood bar, and it hides the player and every sheep up to sheepSize. It
 * swaps the sample boat for the real boat and its floor, raises the river obstacle and broadcasts
 * the "boatTalk" Fungus message.
 */
using Fungus;
using UnityEngine;

public class boardingController : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject sampleBoat;
    public GameObject boat;
    public GameObject boatFloor;
    public GameObject player;
    public GameObject[] sheep;
    public int sheepSize = 7;
    public GameObject riverObstacle;
    public GameObject fade;
    public GameObject boatBlood;
    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // Switching the fade off and then on re-enables it even if it was already active.
            fade.SetActive(false);
            fade.SetActive(true);
            boatBlood.SetActive(true);
            for (int i = 0; i < sheepSize; i++)
            {
                sheep[i].SetActive(false);
            }
            player.SetActive(false);
            riverObstacle.SetActive(true);
            sampleBoat.SetActive(false);
            boat.SetActive(true);
            boatFloor.SetActive(true);
            Flowchart.BroadcastFungusMessage("boatTalk");
            
        }
    }
}
