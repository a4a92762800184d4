/*
 * Steers a sheep's NavMeshAgent by an integer mode and picks its animation from its speed. Mode 0
 * holds position, 1 heads to lineTarget, 2 heads to manTarget and 4 pins it onto manTarget.
 * TakeSheep sets mode 4 while the sheep is carried and restores the previous mode on drop.
 * attacked flashes the mesh through RedAttacked and forwards the attacker to the blood bar; bump
 * replaces the sheep with smoke.
 */
using UnityEngine;
using UnityEngine.AI;

public class follow1 : MonoBehaviour {
    NavMeshAgent nma;
    public GameObject lineTarget, manTarget, holdTarget, seldMesh, selfBlood,smoke;
    public int sheepIndex ;
    public int mode;   
    Animator ani;
    // Start is called before the first frame update
    void Start()
    {
        nma = GetComponent<NavMeshAgent>();
        ani = GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {
        // In mode 4 the number keys are ignored and the agent's destination is left as it was.
        if (mode != 4)
        {
            // Every follow1 instance reads these keys, so pressing 1, 2 or 3 switches all
            // non-carried sheep at once.
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                mode = 0;
            }
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                mode = 1;
            }
            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                mode = 2;
            }
            if (mode == 0)
            {
                // Setting the destination to the current position each frame keeps the agent
                // standing still.
                nma.destination = transform.position;
            }
            if (mode == 1)
            {
                nma.destination = lineTarget.transform.position;
            }
            if (mode == 2)
            {
                nma.destination = manTarget.transform.position;
            }
        }
        else
        {
            transform.position = manTarget.transform.position;
        }
        // The clip comes from the agent's velocity, so a carried sheep moved by its transform
        // plays Stay.
        if (Vector3.Magnitude(nma.velocity) > 0.1f)
        {
            ani.Play("Move");
        }
        else
        {
            ani.Play("Stay");
        }
    }
    public void attacked(WolfController w)
    {
        seldMesh.GetComponent<RedAttacked>().attcked();
        selfBlood.GetComponent<BloodBarController>().damage(w);
    }
    public void attacked(batController w)
    {
        seldMesh.GetComponent<RedAttacked>().attcked();
        selfBlood.GetComponent<BloodBarController>().damage(w);
    }
    public void bump()
    {
        // Smoke appears 0.1 units above the sheep before the sheep is deactivated.
        Instantiate(smoke,this.transform.position+new Vector3(0,0.1f,0),this.transform.rotation);
        this.gameObject.SetActive(false);
    }
    
}
