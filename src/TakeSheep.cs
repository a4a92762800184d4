using UnityEngine;

public class TakeSheep : MonoBehaviour
{
    public float speed;
    bool isTake;
    int tempMode;
    GameObject takeObject;
    GameObject stayingSheep;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Only a staying sheep (mode 0) inside the trigger can be picked up, with Q, while nothing
        // is held.
        if (!isTake && Input.GetKeyDown(KeyCode.Q) && stayingSheep != null && stayingSheep.GetComponent<follow1>().mode == 0)
        {
            isTake = true;
            // Because of the check above, the saved mode is always 0.
            tempMode = stayingSheep.GetComponent<follow1>().mode;
            // Mode 4 makes follow1 snap the sheep onto its manTarget.
            stayingSheep.GetComponent<follow1>().mode = 4;
            takeObject = stayingSheep;
            Debug.Log(takeObject);
            // The collider is off while carried, so the sheep no longer touches or triggers
            // anything.
            stayingSheep.GetComponent<Collider>().enabled = false;
        }
        
        if (Input.GetKeyDown(KeyCode.R)&&isTake)
        {
            Debug.Log("11111111111111111111");
            isTake = false;
            // Put down 2 units along world +Z from the holder, whatever the holder's facing.
            takeObject.transform.position = gameObject.transform.position + new Vector3(0, 0, 2);
            takeObject.GetComponent<follow1>().mode = tempMode;
            takeObject.GetComponent<Collider>().enabled = true;
            takeObject = null;
            tempMode = -1;
        }
    }
    public void OnTriggerStay(Collider other)
    {
        // Tag "Sheep" with a capital S.
        if (other.gameObject.tag == "Sheep")
        {
            Debug.Log(other.gameObject.GetComponent<follow1>().mode);
            // Q is read in Update, once a frame; a staying sheep inside is kept for it.
            if (other.gameObject.GetComponent<follow1>().mode == 0)
            {
                stayingSheep = other.gameObject;
            }
        }
        
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject == stayingSheep)
        {
            stayingSheep = null;
        }
    }
}
