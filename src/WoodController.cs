/*
 * Lets the player collect this item only while they hold none: it calls showWood on the player's
 * Wmcontroller, plays the bell clip at the camera and hides itself.
 */
using Level2;
using UnityEngine;

public class WoodController : MonoBehaviour
{
    public GameObject bat;      //당구공
    public int woodIndex;       //몇번째꺼인가?
    public GameObject aCamera;

    public AudioClip bellSound;

    public void OnTriggerEnter(Collider other){         //종 먹으면 사라짐
        if(other.gameObject.tag == "Player" && other.gameObject.GetComponent<Level2.Wmcontroller>().isWood == false)
        {
            other.gameObject.GetComponent<Level2.Wmcontroller>().showWood();

            // 종 먹는 소리
            AudioSource.PlayClipAtPoint(bellSound, aCamera.transform.position);

            gameObject.SetActive(false);
            // Only the item with woodIndex 1 also activates the bat object.
            if(woodIndex == 1){                 //당구공 먹으면 당구공 생김
                bat.SetActive(true);
            }

        }
    }
}
