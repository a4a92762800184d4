using UnityEngine;

public class produceRock : MonoBehaviour
{
    public GameObject rock;
    float time;
    // Start is called before the first frame update
    void Start()
    {
        // Starts at 5, so the first spawn chance comes after ten seconds.
        time = 5;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // Past 15 seconds each frame has a one-in-two chance; a miss leaves time high, so it tries
        // again next frame.
        if(time>15)
        {
            if(Random.Range(0,2)==0)
            {
                Instantiate(rock, transform.position,transform.rotation);
                time = 0;
            }
        }
    }
}
