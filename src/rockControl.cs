/*
 * Spawns rock at point1, point2 or point3, chosen at random, at least five seconds apart.
 * hasAppear marks the points already used. Rolling a used point spawns nothing, clears every mark
 * and leaves the timer above 5, so the next frame rolls again.
 */
using UnityEngine;

public class rockControl : MonoBehaviour
{
    public GameObject point1,point2,point3, point4, point5;
    public GameObject rock;
    float timeControl;
    bool[] hasAppear = new bool[3];
    // Start is called before the first frame update
    void Start()
    {
        // Starting above the five-second threshold means the first check runs on the first frame.
        timeControl = 5;    
        hasAppear[0] = false;
        hasAppear[1] = false;
        hasAppear[2] = false;
    }

    // Update is called once per frame
    void Update()
    {
        timeControl += Time.deltaTime;
        if (timeControl > 5)
        {
            Debug.Log(hasAppear[0]);
            Debug.Log(hasAppear[1]);
            Debug.Log(hasAppear[2]);
            Debug.Log(string.Empty);
            // The int overload excludes its upper bound, so code is 0, 1 or 2.
            int code = Random.Range(0, 3);
            if (code == 0 && !hasAppear[0])
            {
                 Instantiate(rock, point1.transform.position, point1.transform.rotation);
                hasAppear[0] = true; 
                timeControl = 0;
            }
            else if (code == 1 && !hasAppear[1])
            {
                 Instantiate(rock, point2.transform.position, point2.transform.rotation);
                hasAppear[1] = true;
                timeControl = 0;
            }
            if (code == 2 && !hasAppear[2])
            {
                Instantiate(rock, point3.transform.position, point3.transform.rotation);
                hasAppear[2] = true;
                timeControl = 0;
            }
            // timeControl is 0 only after a spawn in this frame. For example, with marks [true,
            // false, false] and code 0 there is no spawn, so the marks go back to all false and
            // point1 can be used again.
            if (timeControl != 0)
            {
                hasAppear[0] = false;
                hasAppear[1] = false;
                hasAppear[2] = false;
            }
        }
    }
}
