using UnityEngine;

public class openDoor : MonoBehaviour
{
    public GameObject door;
    private Animator anim;

    public bool[] isActivate = new bool[2] { false, false };

    // Start is called before the first frame update
    void Start()
    {
        isActivate[0] = false;
        isActivate[1] = false;
        anim = door.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The door opens only once both flags are true. This script never sets isOpen back to
        // false.
        if (isActivate[0] == true && isActivate[1] == true)
        {
            anim.SetBool("isOpen", true);
        }
    }
}
