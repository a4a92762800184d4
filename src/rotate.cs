/*
 * An orbit camera that circles target, driven by mouse movement, with the scroll wheel setting the
 * distance. It runs in LateUpdate, after the target's own updates for the frame.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
    public Transform target;
    public float xSpeed = 100f;
    public float ySpeed = 100f;
    public float distance = 3f;
    public float disSpeed = 100f;
    public float x;
    public float y;
    public float minDistance = 3;
    public float maxDistance = 7;
    public float dumping;
    Quaternion rotationEuler;
    Vector3 cameraPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void LateUpdate()
    {
        x += Input.GetAxis("Mouse X") * xSpeed * Time.deltaTime;
        y -= Input.GetAxis("Mouse Y") * ySpeed * Time.deltaTime;
        // Pitch is kept between -40 and 40 degrees.
        y = Mathf.Clamp(y, -40, 40);
        // A single step of 360 keeps the yaw between 0 and 360, provided one frame's mouse
        // movement stays below a full turn.
        if(x>360)
        {
            x -= 360;
        }
        if(x<0)
        {
            x += 360;
        }
        distance -= Input.GetAxis("Mouse ScrollWheel") * disSpeed * Time.deltaTime;
        distance = Mathf.Clamp(distance, minDistance, maxDistance);

        rotationEuler = Quaternion.Euler(y, x, 0);
        // The camera sits distance units behind the rotation, measured from a point 2 units above
        // the target. With x = 0, y = 0 and distance 3 it lands at target + (0, 2, -3).
        cameraPosition = rotationEuler*new Vector3(0,0,-distance)+target.position+ new Vector3(0,2,0);
        transform.rotation = rotationEuler;
        // Vector3.Lerp clamps dumping to 0..1: at 1 the camera snaps into place, and at 0 it never
        // moves.
        transform.position = Vector3.Lerp(transform.position, cameraPosition, dumping);
    }
}
