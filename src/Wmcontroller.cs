/*
 * Moves the character relative to the camera's yaw from the input axes, drives its animator
 * states, and allows torch attack and fire once isTakeTorch is set. Update pins the height,
 * samples the animator state, and then calls move, so move works from the state read at the start
 * of the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wmcontroller : MonoBehaviour
{
    [Header("移動速度")]
    public float moveSpeed = 0.1f;
    [Header("旋轉速度")]
    public float rotateSpeed = 0.1f;
    public Camera mainCamera = null;
    private AnimatorStateInfo aniState;
    private Animator ani;
    public bool isTakeTorch = false;

    //sound
    public AudioClip swingSound;
    public float waitTime = 1;

    void Start()
    {
        ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y > -5){
            // Any height above -5 is snapped to -6.
            transform.position = new Vector3(transform.position.x, -6, transform.position.z);
        }
        aniState = ani.GetCurrentAnimatorStateInfo(0);
        move();
        if (Input.GetKeyDown(KeyCode.Alpha4)){
            ani.Play("torch_takeout");
        }
        ani.SetFloat ("Speed", Input.GetAxis("Vertical"));
        ani.SetFloat ("Direction", Input.GetAxis ("Horizontal")); 
    }

    public void move()
    {
        // Atan2(horizontal, vertical) gives a heading where forward is 0 and right is 90; e.g.
        // horizontal 1 and vertical 0 give 90, added to the camera's yaw.
        double degrees = Math.Atan2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")) * (180 / Math.PI);
        // Axis values within 0.01 of zero count as no input.
        bool isMove = Input.GetAxis("Horizontal") > 0.01 || Input.GetAxis("Horizontal") < -0.01 
            || Input.GetAxis("Vertical") > 0.01 || Input.GetAxis("Vertical") < -0.01;


        if (isMove && aniState.IsName("Idle")){
            // aniState was read before this Play, so translation starts only on a later frame,
            // once the state reports Run.
            ani.Play("Run");
        }
        
        if (isMove && aniState.IsName("Run")){
            transform.eulerAngles = new Vector3(
                transform.eulerAngles.x,
                mainCamera.transform.eulerAngles.y + (float)degrees,
                transform.eulerAngles.z);
            // Speed is moveSpeed times 2 units per second; e.g. 0.1 gives 0.2.
            transform.position += transform.forward * moveSpeed * 2 * Time.deltaTime;
        }

        if (isMove && aniState.IsName("torch_run"))
        {
            transform.eulerAngles = new Vector3(
                transform.eulerAngles.x,
                mainCamera.transform.eulerAngles.y + (float)degrees,
                transform.eulerAngles.z);
            transform.position += transform.forward * moveSpeed * 2 * Time.deltaTime;
        }
        if (isMove && aniState.IsName("torch_idle"))
        {
            ani.Play("torch_run");
        }

        if (Input.GetMouseButtonDown(0) && isTakeTorch && !aniState.IsName("torch_takeout")){
            // The swing sound is scheduled only when not already attacking, so clicks during an
            // attack queue no extra sounds; it plays waitTime seconds later.
            if(!aniState.IsName("torch_attack"))
                StartCoroutine("playSound");
            ani.Play("torch_attack");
        }
        if (Input.GetMouseButtonDown(1) && isTakeTorch && !aniState.IsName("torch_takeout")){
            ani.Play("torch_fire");
        }
        
    }
    IEnumerator playSound()
    {
        yield return new WaitForSeconds(waitTime);
        AudioSource.PlayClipAtPoint(swingSound, mainCamera.transform.position);
    }
}
