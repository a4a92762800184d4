using UnityEngine;

public class dog_rotate : MonoBehaviour
{
    public Transform target;
    //set x-axies and y-rigion, and the rotation speeds
    public float xSpeed = 100, ySpeed = 100;
    //set the distance between target and camera
    public float distance = 3, disSpeed = 100;
    //maximum and minimum value of the distance
    public float minDistance = 3, maxDistance = 7;
    //x-axies degree
    public float x, y = 0.0f;
    //relative rotation angles
    private Quaternion rotationEuler;
    //the next position of the camera
    private Vector3 cameraPosition;
    public float dumping;

    // Use this for initialization
    void Start()
    {
    }

    // Got all the calculations after the Update() in order to make sure the target won't be moved
    void LateUpdate()
    {
        //when J pressed
        if (Input.GetKey(KeyCode.J))
        {
            // Yaw changes by 0.1 times xSpeed degrees per second, so the default 100 gives 10
            // degrees a second.
            x -= 0.1f * xSpeed * Time.deltaTime;
        }
        //when K pressed
        if (Input.GetKey(KeyCode.K))
        {
            x += 0.1f * xSpeed * Time.deltaTime;
        }
        //set a constraint to y
        y = Mathf.Clamp(y, -40, 40);

        //restraint of x-axies should between 0 to 360
        if (x > 360)
        {
            x -= 360;
        }
        if (x < 0)
        {
            x += 360;
        }
        // Distance is forced to 5 every frame, overriding the inspector value and the min and max.
        distance = 5;
        //calculate the relative angle
        rotationEuler = Quaternion.Euler(y, x, 0);
        //calculate the next calculate of camera
        cameraPosition = rotationEuler * new Vector3(0, 0, -distance) + target.position + new Vector3(0, 2.0f, 0);
        //rotates the camera by rotationEuler
        this.transform.rotation = rotationEuler;
        //calculate the actual position of camera
        this.transform.position = Vector3.Lerp(this.transform.position, cameraPosition, dumping);
    }
}
