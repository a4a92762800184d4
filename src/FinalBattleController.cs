/*
 * When the Player enters this trigger, it shows the boss health UI and starts the boss's attacks
 * through setStart.
 */
using UnityEngine;

public class FinalBattleController : MonoBehaviour
{
    public GameObject bloodUI;
    public GameObject evil;

    public void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Player")
        {
            bloodUI.SetActive(true);
            evil.GetComponent<EvilController>().setStart();
        }
    }
}
