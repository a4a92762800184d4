using UnityEngine;

public class openHumanDoor : MonoBehaviour
{
    public GameObject wall;
    bool activate;
    public float speed = 1.0f;

    void Start()
    {
        activate = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (activate)
        {
            if (wall.transform.position.y > -11)
            {
                wall.transform.position += new Vector3(0,-1*speed*Time.deltaTime, 0);
            }
        }
    }

    /// <summary>
    /// Any collider entering starts the wall sinking at speed units per second, down to a height
    /// of -11.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        activate = true;
    }
}
