/*
 * Steers a NavMeshAgent by mode. Keys 1, 2 and 3 set mode 0, 1 or 2, and the destination is
 * refreshed every frame: the agent's own spot, lineTarget or manTarget. Mode 4 ignores these keys
 * and snaps the object one unit above manTarget.
 */
using UnityEngine;

public class follow : MonoBehaviour
{
    private UnityEngine.AI.NavMeshAgent nma;

    public GameObject lineTarget;
    public GameObject manTarget;
    public GameObject holdTarget;
    public int mode;
    // Start is called before the first frame update
    void Start()
    {
        nma = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if(mode!=4)
        {
            if(Input.GetKeyDown(KeyCode.Alpha1))
            {
                mode = 0;
            }
            if(Input.GetKeyDown(KeyCode.Alpha2))
            {
                mode = 1;
            }
            if(Input.GetKeyDown(KeyCode.Alpha3))
            {
                mode = 2;
            }

            if(mode==0)
            {
                // Setting the destination to the agent's own position keeps it in place.
                nma.destination = transform.position;
            }
            if(mode==1)
            {
                nma.destination = lineTarget.transform.position;
            }
            if(mode==2)
            {
                nma.destination = manTarget.transform.position;
            }
        }
        else
        {
            Debug.Log("11111111111111111111");
            transform.position = manTarget.transform.position + new Vector3(0, 1, 0);
        }
        

        // Rotation resets to identity every frame in both branches, so the object never visibly
        // turns.
        transform.rotation = Quaternion.Euler(0,0,0);
    }

    
}
