using UnityEngine;
using UnityEngine.AI;

public class rockRolling : MonoBehaviour
{
    public float speed = 10;
    // Start is called before the first frame update
    void Start()
    {
    } 

    // Update is called once per frame
    void Update()
    {
        // Moves along world -X at speed units per second, whatever the rock's rotation.
        transform.position = transform.position - new Vector3(speed*Time.deltaTime, 0, 0);
        transform.rotation *= Quaternion.Euler(0.1f*speed*Time.deltaTime,0,0);
    }
    void OnTriggerEnter(Collider other)
    {
        // The tag match is case-sensitive; only objects tagged exactly "sheep" are destroyed.
        if (other.tag == "sheep")
        {
            Destroy(other.gameObject);
        }
    }
}
