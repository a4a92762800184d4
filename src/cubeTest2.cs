using UnityEngine;

public class cubeTest2 : MonoBehaviour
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
        // Sets slot 0 every physics step while any collider stays inside; leaving clears it.
        openDoor.GetComponent<openDoor>().isActivate[0] = true;
    }

    void OnTriggerExit(Collider other){
        openDoor.GetComponent<openDoor>().isActivate[0] = false;
    }
}
