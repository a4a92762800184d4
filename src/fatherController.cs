using UnityEngine;

public class fatherController : MonoBehaviour
{

	// Use this for initialization
	void Start()
    {
		
	}
	
    /// <summary>
    /// Right click while the player is inside the trigger broadcasts "fatherSay" to Fungus
    /// flowcharts.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        Debug.Log("1");
        if (other.tag=="Player")
        {
            Debug.Log("2");
            if (Input.GetMouseButtonDown(1))
            {
                Debug.Log("3");
                Fungus.Flowchart.BroadcastFungusMessage("fatherSay");
            }
        }
    }

}
