/*
 * Runs a two-row retry menu: until Return confirms, time is frozen and W/S move the arrow toward
 * the start or quit row. Confirming row 0 resumes time, replays the fade, resets the boat and
 * hides the dead panel; row 1 loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BoatArrowController : MonoBehaviour
{
    public float arrowSpeed = 0.1f;
    public float panelSpeed = 0.1f;

    public Transform panelPos;
    public Transform startPos;
    public Transform quitPos;

    public int count;
    public Transform afterPos;

    public bool isChoose;

    public GameObject deadPanel;
    public GameObject fade;
    public Animator ac;

    // 배 관련
    public GameObject boat;
    public GameObject floor;
    public Transform boatPos;
    public Transform floorPos;
    public BoatBloodController bbc;




    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            isChoose = true;
        }


        if (isChoose && count==0)
        {
            isChoose = false;

            Time.timeScale = 1;         //시간 흐르게
            // Switching the fade off then on re-enables it, restarting its activation behaviour.
            fade.SetActive(false);      //씬이동 -> 다시 시작패널은 어차피 죽으면 비활성화 상태
            fade.SetActive(true);

            resetBoat();

            deadPanel.SetActive(false);
        }

        if (isChoose && count == 1)
        {
            SceneManager.LoadScene(0);
        }




        if (isChoose == false)
        {
            Time.timeScale = 0;         //시간 멈추게

            // Each key acts only from the other row, so count stays 0 or 1.
            if (Input.GetKeyDown(KeyCode.W) && count == 1)
            {
                count = 0;
            }
            if (Input.GetKeyDown(KeyCode.S) && count == 0)
            {
                count = 1;
            }

            if(count == 0)
            {
                // With arrowSpeed 0.1 the arrow closes 10% of its vertical gap per frame, easing
                // in regardless of timeScale.
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, startPos.position.y, transform.position.z), arrowSpeed);
            }
            if (count == 1)
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, quitPos.position.y, transform.position.z), arrowSpeed);
            }
        }
    }

    /// <summary>
    /// Deactivates boat and floor while moving them to their spawn transforms, then zeroes their
    /// velocities and refills health through bbc.
    /// </summary>
    public void resetBoat()
    {
        // 배랑 배바닥 껏다키기
        boat.SetActive(false);
        floor.SetActive(false);

        // 껐다 키고 포지션 수정
        boat.transform.position = boatPos.position;
        floor.transform.position = floorPos.position;

        boat.SetActive(true);
        floor.SetActive(true);

        //배 속도 없애
        boat.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        floor.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);

        bbc.fillBlood();
    }
}
