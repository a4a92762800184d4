using UnityEngine;
using UnityEngine.AI;

public class sheepController : MonoBehaviour
{
    NavMeshAgent na;
    public GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        na = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Retargets every frame so the agent chases a moving target; LookAt then overrides the
        // agent's facing.
        na.destination = target.transform.position;
        transform.LookAt(target.transform);
    }
}
