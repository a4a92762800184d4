/*
 * Lets the player send the fatherSay Fungus message by right-clicking while inside this trigger.
 * The trigger callbacks keep isPlayerIn current, and Update polls the mouse.
 */
using UnityEngine;

public class fatherController : MonoBehaviour
{

	private bool isPlayerIn = false;

	// Use this for initialization
	void Start()
    {
		
	}
	
    void Update()
    {
        // Mouse button 1 is the right button.
        if (isPlayerIn && Input.GetMouseButtonDown(1))
        {
            Debug.Log("3");
            Fungus.Flowchart.BroadcastFungusMessage("fatherSay");
        }
    }

    public void OnTriggerStay(Collider other)
    {
        Debug.Log("1");
        if (other.tag=="Player")
        {
            Debug.Log("2");
            isPlayerIn = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.tag=="Player")
        {
            isPlayerIn = false;
        }
    }

}
