using UnityEngine;

public class EnemyMController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // 경량이가 공격
    public void OnTriggerEnter(Collider other)
    {
        // The hit collider's object must also carry a PlayerMController.
        if (other.tag == "player")
        {
            other.GetComponent<PlayerMController>().blinkReds();
        }
    }


}
