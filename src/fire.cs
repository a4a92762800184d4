/*
 * While a human-tagged object is inside the trigger, a right click calls gm.addLife at once. After
 * burnSecond seconds it also shows the particle object and plays DoorOpen on the door's Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fire : MonoBehaviour
{
    public float burnSecond = 2;
    public GameObject partical;
    public GameObject door;
    public int fireIndex;
    public GameManager gm;
    private bool isHumanIn = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each right click adds another life and queues another burn.
        if(isHumanIn && Input.GetMouseButtonDown(1))
        {
            StartCoroutine("burnFire");
            gm.addLife();
        }
    }

    void OnTriggerStay(Collider other)
    {
        if(other.tag == "human")
        {
            isHumanIn = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.tag == "human")
        {
            isHumanIn = false;
        }
    }
    IEnumerator burnFire()
    {
        yield return new WaitForSeconds(burnSecond);
        partical.SetActive(true);
        door.GetComponent<Animator>().Play("DoorOpen");
    }
}
