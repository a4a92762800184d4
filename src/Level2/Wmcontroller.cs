/*
 * Drives a third-person character each frame while it is alive and allowed to move: keys and mouse
 * steer it relative to the camera, switch between idle and run animations, start an attack with a
 * delayed swing sound, and feed axis values to the Animator. Other code calls its public methods
 * to show wood or padding, kill or revive it, and deal damage through hitted, which a one-second
 * cooldown limits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Level2
{
    public class Wmcontroller : MonoBehaviour
    {
        [Header("移動速度")]
        public float moveSpeed = 0.1f;
        [Header("旋轉速度")]
        public float rotateSpeed = 0.1f;
        public Camera mainCamera;
        public bool isLive = true;
        public bool canMove = true;
        /// <summary>
        /// Layer-0 state taken in Update just before move runs; move reads it to choose between
        /// starting a run and actually moving.
        /// </summary>
        AnimatorStateInfo aniState;
        Animator ani;
        /// <summary>
        /// Seconds since the last accepted hit; it only advances while isLive and canMove are true,
        /// so the cooldown pauses otherwise.
        /// </summary>
        private float damageTime;
        public GameObject blood;
        public bool isWood;
        public GameObject wood;
        public GameObject monkMesh;
        public GameObject padding;
        public bool takePad = true;
        public AudioClip swingSound;
        public float waitTime = 1f;
        // Start is called before the first frame update
        void Start()
        {
            ani = this.GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update()
        {
            if (isLive && canMove)
            {
                damageTime += Time.deltaTime;
                aniState = ani.GetCurrentAnimatorStateInfo(0);
                move();
                if (Input.GetKeyDown(KeyCode.Alpha4))
                {
                    ani.Play("torch_takeout");
                }
                if (takePad&&Input.GetMouseButtonDown(0))
                {
                    // The state is checked before Attack is replayed, so clicks during an attack
                    // restart the animation without starting another sound.
                    if (!ani.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
                    {
                        StartCoroutine("playSound");
                    }
                    ani.Play("Attack");
                   
                }
                if (Input.GetKeyDown(KeyCode.T))
                {
                    dead();
                }
                ani.SetFloat("Speed", Input.GetAxis("Vertical"));
                ani.SetFloat("Direction", Input.GetAxis("Horizontal"));
            }
        }

        /// <summary>
        /// The stick direction, measured from the camera's forward, sets the yaw; the body only
        /// moves in Run or torch_run, while from Idle or torch_idle input just starts the matching
        /// run animation.
        /// </summary>
        public void move()
        {
            //人物角度    
            double curAngle = System.Math.Atan2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")) * 180 / System.Math.PI;  
            //人物角度轉動   
            if (Input.GetAxis("Horizontal") > 0.01f || Input.GetAxis("Horizontal") < -0.01f || Input.GetAxis("Vertical") > 0.01f || Input.GetAxis("Vertical") < -0.01f)
            {
                if(aniState.IsName("Idle")){
                      ani.Play("Run");
                }
               

            }
            // Atan2(horizontal, vertical) gives 0° for pure forward and 90° for pure right, so
            // holding right faces the character 90° clockwise of the camera's yaw; it then moves
            // moveSpeed * 2 units per second, 0.2 with the default.
            if ((Input.GetAxis("Horizontal") > 0.01f || Input.GetAxis("Horizontal") < -0.01f ||
                Input.GetAxis("Vertical") > 0.01f || Input.GetAxis("Vertical") < -0.01f) && aniState.IsName("Run"))
            {

                this.transform.eulerAngles = new Vector3(transform.eulerAngles.x,
                     mainCamera.transform.eulerAngles.y + (float)curAngle, transform.eulerAngles.z);//角色面朝向

                this.transform.position += transform.forward * Time.deltaTime * moveSpeed * 2f;
            }

            if ((Input.GetAxis("Horizontal") > 0.01f || Input.GetAxis("Horizontal") < -0.01f ||
                Input.GetAxis("Vertical") > 0.01f || Input.GetAxis("Vertical") < -0.01f) && aniState.IsName("torch_run"))
            {

                this.transform.eulerAngles = new Vector3(transform.eulerAngles.x,
                     mainCamera.transform.eulerAngles.y + (float)curAngle, transform.eulerAngles.z);//角色面朝向

                this.transform.position += transform.forward * Time.deltaTime * moveSpeed * 2f;
            }
            if ((Input.GetAxis("Horizontal") > 0.01f || Input.GetAxis("Horizontal") < -0.01f ||
                Input.GetAxis("Vertical") > 0.01f || Input.GetAxis("Vertical") < -0.01f) && aniState.IsName("torch_idle"))
            {

                ani.Play("torch_run");


            }

        }

        public void hitted()
        {
            // Hits within a second of the last accepted one are ignored; e.g. at damageTime 0.6
            // nothing happens, at 1.2 one blood point is lost and the timer restarts.
            if (damageTime > 1f)
            {
                blood.GetComponent<MonkBloodController>().demage();
                monkMesh.GetComponent<RedEvilAttacked>().attcked();
                damageTime = 0;
            }
        }
        public void showWood()
        {
            wood.SetActive(true);
            isWood = true;
        }
        public void unShowWood()
        {
            wood.SetActive(false);
            isWood = false;
        }
        public void dead()
        {
            isLive = false;
            ani.Play("Dead");
        }
        public void live()
        {
            isLive = true;
            ani.Play("Idle");
        }

        public void takePadding()
        {
            padding.SetActive(true);
            takePad = true;
        }

        IEnumerator playSound()
        {
            yield return new WaitForSeconds(waitTime);
            AudioSource.PlayClipAtPoint(swingSound, mainCamera.transform.position);
        }
    }
}
