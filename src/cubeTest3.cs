using UnityEngine;

public class cubeTest3 : MonoBehaviour
{
    public GameObject openDoor;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up by name once; the switch needs an object called cubeTest.
        openDoor = GameObject.Find("cubeTest");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other){
        // Same as the other switch but drives slot 1, so the two stay independent.
        openDoor.GetComponent<openDoor>().isActivate[1] = true;
    }

    void OnTriggerExit(Collider other){
        openDoor.GetComponent<openDoor>().isActivate[1] = false;
    }
}
