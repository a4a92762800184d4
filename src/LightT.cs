/*
 * disapperSheep calls bump on the follow1 of the first seven sheep. frees switches from the talk
 * camera back to the main view, replays the fade and lets the monk move again.
 */
using UnityEngine;

using Level2;

public class LightT : MonoBehaviour
{
    public GameObject[] sheep;

    public GameObject talkCamera;
    public GameObject backCamera;
    public GameObject fade;
    public GameObject monk;

    public void disapperSheep()
    {
        for(int i = 0; i < 7; i++)
        {
            sheep[i].GetComponent<follow1>().bump();
        }
    }

    public void frees()
    {
        fade.SetActive(false);
        // Turning it off and then on makes the fade re-enable even if it was already active.
        fade.SetActive(true);
        talkCamera.SetActive(false);
        backCamera.SetActive(true);
        monk.GetComponent<Level2.Wmcontroller>().canMove = true;
    }

}
