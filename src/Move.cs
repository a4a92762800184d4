using UnityEngine;

/// <summary>
/// Moves along the world axes with WASD. Q picks up a sheep and R drops it.
/// </summary>
public class Move : MonoBehaviour
{
    public float speed;
    bool isTake = false;
    int tempMode;
    GameObject takeObject;
    GameObject stayingSheep;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            // Each key moves 0.1 times speed units per second along a world axis, ignoring the
            // object's rotation.
            transform.position += new Vector3(0,0,0.1f*Time.deltaTime*speed);
        }

        if (Input.GetKey(KeyCode.S))
        {
            transform.position -= new Vector3(0,0,0.1f*Time.deltaTime*speed);
        }

        if (Input.GetKey(KeyCode.D))
        {
            transform.position += new Vector3(0.1f*Time.deltaTime*speed,0,0);
        }

        if (Input.GetKey(KeyCode.A))
        {
            transform.position -= new Vector3(0.1f*Time.deltaTime*speed,0,0);
        }

        // Only a staying sheep inside the trigger can be picked up, and only while nothing is
        // carried. Mode 4 marks it as carried.
        if (!isTake && Input.GetKeyDown(KeyCode.Q) && stayingSheep != null && stayingSheep.GetComponent<follow>().mode == 0)
        {

            Debug.Log(2);
            isTake = true;
            tempMode = stayingSheep.GetComponent<follow>().mode;
            stayingSheep.GetComponent<follow>().mode = 4;

            takeObject = stayingSheep;
        }

        // Dropping places the sheep 2 units along world z and restores its saved mode. -1 then
        // marks that no mode is held.
        if (Input.GetKeyDown(KeyCode.R)&&isTake)
        {
            isTake = false;
            takeObject.transform.position = this.transform.position + new Vector3(0,0,2);
            takeObject.GetComponent<follow>().mode = tempMode;
            takeObject = null;
            tempMode = -1;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        Debug.Log(0);
        if (other.gameObject.tag == "Sheep")
        {
            Debug.Log(other.gameObject.GetComponent<follow>().mode);
            // Q is read in Update, once a frame; a staying sheep (mode 0) inside is kept for it.
            if (other.gameObject.GetComponent<follow>().mode == 0)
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
