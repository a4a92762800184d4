using UnityEngine;
using UnityEngine.AI;

public class BoatfloorController : MonoBehaviour
{
    public GameObject target;
    private NavMeshAgent nma;
    // Start is called before the first frame update
    void Start()
    {
        nma = GetComponent<NavMeshAgent>();
        nma.destination = target.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Resets the destination every frame so the floor keeps following target as it moves.
        nma.destination = target.transform.position;
    }
}
