/*
 * Moves a character from the Horizontal2 and Vertical2 axes, relative to the main camera's yaw.
 * Update also passes those axes to the Animator and plays Jump on Space or Attack on L. Update
 * reads the layer-0 state before calling move, so movement depends on which animation was playing
 * at the start of the frame. showWood and unShowWood keep the wood object and isWood in step.
 */
using UnityEngine;

public class DogController : MonoBehaviour
{
    //移動速度
    [Header("移動速度")]
    public float moveSpeed = 0.1f;
    //旋轉速度
    [Header("旋轉速度")]
    public float rotateSpeed = 0.1f;
    public float jumpForce = 0.1f;
    public Camera mainCamera;
    public GameObject wood;
    public bool isWood;

    private AnimatorStateInfo aniState;
    private Animator ani;


    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        aniState = ani.GetCurrentAnimatorStateInfo(0);
        move();

        ani.SetFloat("Speed", Input.GetAxis("Vertical2"));
        ani.SetFloat("Direction", Input.GetAxis("Horizontal2"));

        if(Input.GetKeyDown(KeyCode.Space))
        {
            this.GetComponent<Rigidbody>().AddForce(new Vector3(0, jumpForce, 0));
            ani.Play("Jump");
        }

        if(Input.GetKeyDown(KeyCode.L))
        {
            ani.Play("Attack");
        }

    }

    public void move()
    {
        // Atan2(x, y) measures the stick angle from forward. Horizontal2 1 with Vertical2 0 gives
        // 90 degrees, which is then added to the camera yaw.
        double degrees = System.Math.Atan2(Input.GetAxis("Horizontal2"), Input.GetAxis("Vertical2")) * (180 / System.Math.PI);
        bool isPress = Input.GetAxis("Horizontal2") > 0.01 || Input.GetAxis("Horizontal2") < -0.01 || Input.GetAxis("Vertical2") > 0.01 || Input.GetAxis("Vertical2") < -0.01;

        // From Idle only the animation switches. Movement starts on a later frame, once aniState
        // reports Walk.
        if(isPress && aniState.IsName("Idle"))
        {
            ani.Play("Walk");
        }

        if(isPress && aniState.IsName("Walk"))
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, mainCamera.transform.eulerAngles.y + (float)degrees, transform.eulerAngles.z);
            transform.position += transform.forward * moveSpeed * 2f;
        }

        // Jump keeps moving forward but does not rotate, so the heading stays as it was at
        // takeoff.
        if(isPress && aniState.IsName("Jump"))
        {
            transform.position += transform.forward * moveSpeed * 2f;
        }

    }

    public void showWood()
    {
        wood.SetActive(true);
        isWood = true;
    }

    public void unShowWood(){
        wood.SetActive(false);
        isWood = false;
    }
}
