/*
 * Moves the boat between five fixed lanes on x with the arrow keys, drifts it forward on z at
 * moveSpeed per second, and bobs it on y around its starting height.
 */
using UnityEngine;

public class boatController : MonoBehaviour
{
    private float radian;
    private float oldPos;

    public int posIndex = 3;
    /// <summary>
    /// radian grows by perRadian each frame, so the bob depends on frame rate: at 60 fps one 2π
    /// cycle takes about 209 frames, roughly 3.5 seconds.
    /// </summary>
    float perRadian = 0.03f;
    float radius = 0.8f;

    public float moveSpeed = 1;
    public float moveSence = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        oldPos = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        // posIndex stays within 1 to 5; the arrow keys step it and stop at the ends.
        if(Input.GetKeyDown(KeyCode.RightArrow) && posIndex != 5)
        {
            posIndex += 1;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) && posIndex != 1)
        {
            posIndex -= 1;
        }

        // posIndex에 따라 배치 변경
        if (posIndex == 1)
        {
            // Lane targets are x = 170, 190, 210, 230 and 250; each frame covers moveSence of the
            // remaining gap.
            transform.position = Vector3.Lerp(transform.position, new Vector3(170, transform.position.y, transform.position.z), moveSence);
        }
        if (posIndex == 2)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(190, transform.position.y, transform.position.z), moveSence);
        }
        if (posIndex == 3)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(210, transform.position.y, transform.position.z), moveSence);
        }
        if (posIndex == 4)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(230, transform.position.y, transform.position.z), moveSence);
        }
        if (posIndex == 5)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(250, transform.position.y, transform.position.z), moveSence);
        }

        radian += perRadian;    
        float plusY = Mathf.Cos(radian) * radius;
        // y is rebuilt from the start height each frame, so it stays within oldPos ± radius and
        // never accumulates.
        transform.position = new Vector3(transform.position.x, oldPos, transform.position.z + moveSpeed * Time.deltaTime) + new Vector3(0, plusY, 0);
    }
}
