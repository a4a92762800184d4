/*
 * A NavMeshAgent walks to begin at start. Once activated, by a right-click with a human inside or
 * by holding L while a dog is inside, it heads to obj[count] every frame. Each sign trigger
 * advances count, and reaching the campfire teleports it back to begin and resets count.
 */
using UnityEngine;
using UnityEngine.AI;
using Fungus;

public class leadToFire : MonoBehaviour
{
    NavMeshAgent nma;
    public GameObject[] obj = new GameObject[10];
    public GameObject begin;
    private int count = 0;
    private bool isActivate = false;
    private bool isHumanIn = false;
    public GameObject child;
    public AudioClip bellSound;
    public GameObject aCamera;

    // Start is called before the first frame update
    void Start()
    {
        nma = GetComponent<NavMeshAgent>();
        nma.destination = begin.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (isHumanIn && Input.GetMouseButtonDown(1))
        {
            child.SetActive(true);
            isActivate = true;
        }

        // Needs count below the length of obj and that entry set; e.g. after two signs it targets
        // obj[2].
        if (isActivate == true)
            nma.destination = obj[count].transform.position;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "sign")
        {
            count++;
        }
        if (other.tag == "campfire")
        {
            transform.position = begin.transform.position;
            // isActivate stays true, so on the next Update it heads for obj[0] again.
            count = 0;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "dog")
        {
            // GetKey reads the held key, so L must be down while the dog is inside.
            if (Input.GetKey(KeyCode.L))
            {
                child.SetActive(true);
                isActivate = true;
            }
        }

        if (other.tag == "human")
        {
            isHumanIn = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "human")
        {
            isHumanIn = false;
        }
    }


}
