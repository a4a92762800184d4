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
    
    public void OnTriggerStay(Collider other)
    {
        
        if(other.gameObject.tag == "Player")
        {
            // GetMouseButtonDown is true only on the press frame, and isPut stops the plank from
            // being laid twice.
            if(Input.GetMouseButtonDown(1) && other.gameObject.GetComponent<Level2.Wmcontroller>().isWood && !isPut)
            {
                isPut=true;
                AudioSource.PlayClipAtPoint(putSound, aCamera.transform.position);
                other.gameObject.GetComponent<Level2.Wmcontroller>().unShowWood();
                wood.SetActive(true);
                // Showing the plank and removing the obstacle opens the crossing.
                obstacle.SetActive(false);

            }
        }
    }
}
