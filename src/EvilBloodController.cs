/*
 * Tracks the boss's hit points and shows them on a UI slider on the same object. At zero it plays
 * the death sound, marks the monk as the winner, drops the boss and ends the game.
 */
using UnityEngine;

public class EvilBloodController : MonoBehaviour
{
    public EvilController ec;
    public MonkBloodController mbc;
    public GameManager gm;
    public GameObject aCamera;
    public AudioClip deathSound;
    public int blood = 20;

    public void demage()
    {
        blood--;

        // Dividing by 20f keeps the slider in the 0 to 1 range; for example, 15 points left gives
        // 0.75.
        GetComponent<UnityEngine.UI.Slider> ().value = blood / 20f;

        if (blood <= 0)
        {

            // SE再生
            AudioSource.PlayClipAtPoint(deathSound, aCamera.transform.position);

            mbc.win = true;
            ec.fall();

            gm.finish();
        }
    }

    public void fillBlood()
    {

        blood = 20;

        GetComponent<UnityEngine.UI.Slider> ().value = blood / 20f;
    }
}
