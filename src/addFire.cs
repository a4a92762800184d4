/*
 * Holding the left mouse button while a collider stays in this trigger replaces this object with
 * newFire, spawned 0.65 units higher.
 */
using Fungus;
using UnityEngine;

public class addFire : MonoBehaviour
{

    public GameObject newFire;
    // Start is called before the first frame update
    void Start()
    {

    }


    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {
        if (Input.GetKey(KeyCode.Mouse0))
        {
            Instantiate(newFire, transform.position + new Vector3(0, 0.65f, 0), transform.rotation);
            Destroy(gameObject);
        }
    }

}
