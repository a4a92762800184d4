/*
 * When an object tagged "boat" enters this trigger, switches from boating to on-foot play: stops
 * the monk moving, replays the fade, hides the boat, its floor, health display and river, and
 * enables the player, later camera and evil dialogue. It also thins the fog, plays a clip and
 * broadcasts the Fungus message "WitchTalk".
 */
using Fungus;
using UnityEngine;

public class UnBoardingController : MonoBehaviour
{

    // 씬2 하선하면, 교회 트랙에서 쓰는 스크립트

    public GameObject boat;
    public GameObject boatFloor;
    public GameObject player;
    public GameObject[] sheep;
    public GameObject[] sheepOnIsland;
    public GameObject camera_later;
    public GameObject fade;
    public GameObject boatBlood;
    public GameObject evilRiver;
    public GameObject evilTalk;
    public GameObject monk;

    public GameManager gm;

    public AudioSource ads;             //부수수슥
    public AudioClip adc;

    public int sheepSize = 7;

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "boat")
        {
            monk.GetComponent<Level2.Wmcontroller>().canMove = false;
             fade.SetActive(false);  //씬이동 -> 페이드 아웃
            fade.SetActive(true);

            boatBlood.SetActive(false);

            // 살아있는 양들만 활성화
            for (int i = 0; i < sheepSize; i++)
            {
                // Only sheep that gm marks alive are activated, on the boat list and the island
                // list alike; dead ones are left as they were. sheepSize must not exceed the
                // length of any of the three arrays.
                if(gm.isSheepLive[i] == true)
                {
                    sheep[i].SetActive(true);
                    sheepOnIsland[i].SetActive(true);
                }
            }
            RenderSettings.fogDensity = 0.05f;
            player.SetActive(true);
            camera_later.SetActive(true);
            boat.SetActive(false);
            boatFloor.SetActive(false);
            evilRiver.SetActive(false);

            evilTalk.SetActive(true);   

            ads.clip = adc;             //부수수슥
            ads.Play();
            Flowchart.BroadcastFungusMessage("WitchTalk");
        }
    }
}
