/*
 * When a Player-tagged object hits this wall, it broadcasts the Fungus message talkWall.
 * wallDisappera deactivates both the wall and fatherTalk.
 */
using Fungus;
using UnityEngine;

public class TalkWallController : MonoBehaviour
{
    public GameObject fatherTalk;
    public void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Flowchart.BroadcastFungusMessage("talkWall");
        }
    }
    public void wallDisappera()
    {
        this.gameObject.SetActive(false);
        fatherTalk.SetActive(false);
    }
}
