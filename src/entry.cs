using UnityEngine;

public class entry : MonoBehaviour
{
    public GameObject door;
    public GameObject rockControl;

    private int isTriggered;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        isTriggered = 0;
        anim = door.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other){
        // Only the first entry opens the door; later entries leave the animator untouched.
        if(isTriggered == 0)
        {
            anim.SetBool("isOpen", true);
        }
        isTriggered = 1;
    }
}
