/*
 * Free-flying camera rig driven each frame: W and S move it along its current forward, J and K
 * along its up, the Horizontal2 axis turns its yaw, and L tilts its pitch.
 */
using UnityEngine;

public class navCameraController : MonoBehaviour
{
    public GameObject cannon;
    public Camera mainCamera;
    [Header("移動速度")]
    public float moveSpeed = 0.1f;
    [Header("旋轉速度")]
    public float rotateSpeed = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {


        

        


        //自身forward
        Vector3 cameraAngles = transform.eulerAngles;
        if (Input.GetKey(KeyCode.W))
        {
            transform.position += transform.forward * Time.deltaTime * moveSpeed;
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.position -= transform.forward * Time.deltaTime * moveSpeed;
        }
        // Yaw changes by rotateSpeed degrees per second at full axis; the rotation is applied
        // after the W/S step, so this frame's move uses last frame's heading.
        cameraAngles.y += Input.GetAxisRaw("Horizontal2") * rotateSpeed * Time.deltaTime;
        transform.rotation = Quaternion.Euler(cameraAngles);
        if (Input.GetKey(KeyCode.J))
        {
            transform.position += transform.up * Time.deltaTime * moveSpeed;
        }
        if (Input.GetKey(KeyCode.K))
        {
            transform.position -= transform.up * Time.deltaTime * moveSpeed;
        }
        //區域X軸
        if (Input.GetKey(KeyCode.L))
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x - 1, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);

    }
}
