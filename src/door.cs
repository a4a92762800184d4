using UnityEngine;

public class door : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other){
        // Only objects tagged rock are removed when they enter this trigger.
        if(other.tag == "rock")
        {
            Destroy(other.gameObject);
        }
    }
}
