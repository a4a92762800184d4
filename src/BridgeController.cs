using Level2;
using UnityEngine;

public class BridgeController : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject wood;
    public GameObject obstacle;
    public GameObject aCamera;
    public AudioClip putSound;
    private bool isPut = false;
    private GameObject player;

    void Update()
    {
        // GetMouseButtonDown is true only on the press frame, so the click is read once a frame
        // while the player is inside, and isPut stops the plank from being laid twice.
        if(player != null && Input.GetMouseButtonDown(1) && player.GetComponent<Level2.Wmcontroller>().isWood && !isPut)
        {
            isPut=true;
            AudioSource.PlayClipAtPoint(putSound, aCamera.transform.position);
            player.GetComponent<Level2.Wmcontroller>().unShowWood();
            wood.SetActive(true);
            // Showing the plank and removing the obstacle opens the crossing.
            obstacle.SetActive(false);

        }
    }
    
    public void OnTriggerStay(Collider other)
    {
        
        if(other.gameObject.tag == "Player")
        {
            player = other.gameObject;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            player = null;
        }
    }
}
