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
            // Only a sheep in mode 0 can be picked up, and only while nothing is carried. Mode 4
            // marks it as carried.
            if (!isTake && Input.GetKeyDown(KeyCode.Q) && other.gameObject.GetComponent<follow>().mode == 0)
            {

                Debug.Log(2);
                isTake = true;
                tempMode = other.gameObject.GetComponent<follow>().mode;
                other.gameObject.GetComponent<follow>().mode = 4;

                takeObject = other.gameObject;


                
            }
        }
    }
}
