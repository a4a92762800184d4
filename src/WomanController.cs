using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Walk while the vertical input is beyond 0.1 in either direction, otherwise Idle.
/// </summary>
public class WomanController : MonoBehaviour
{
    //女孩的animator来播放动画
    private Animator ani;


    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //ws键控制动画
        if(Input.GetAxis("Vertical")>0.1f || Input.GetAxis("Vertical") < -0.1f) ani.Play("Walk");
        else ani.Play("Idle");
    }
}
