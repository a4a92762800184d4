using Fungus;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boat health bar. Three hits empty it, then the boat respawns after waitTime.
/// </summary>
public class BoatBloodController : MonoBehaviour
{
    private Image img;
    public GameObject boatDiePanel;

    public GameObject boat;
    public GameObject floor;
    public Transform boatPos;
    public Transform floorPos;

    private int count = 3;          // 체력

    public float waitTime = 2f;
    public GameObject fade;

    public GameManager gm;

    // 뒤집기 소리
    public GameObject aCamera;
    public AudioClip[] sheepSound;

    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // 피 시각화
    public void damage()
    {
        // Hits after death are ignored until fillBlood sets count back to 3.
        if(count <= 0)
        {
            return;
        }

        count -= 1;

        // 3f forces float division: with 2 left, fillAmount is 0.667, whereas integer division
        // would give 0.
        img.fillAmount = count / 3f;

        if (count <= 0)             //체력 다 닳으니까, a 소리 + 죽이기 + 코루틴 시작 (코루틴 -> 다시 배 깨기)
        {
            // 목 쉬는 소리
            GetComponent<AudioSource>().enabled = false;
            GetComponent<AudioSource>().enabled = true;

            boat.GetComponent<smallBoatController>().dead();        // 선인장 범위 밥 미끄럼틀 타고 내려오기 시작

            fade.SetActive(false);      //씬이동 -> 페이드 아웃
            fade.SetActive(true);

            gm.deadRandomOne();

            StartCoroutine("boatDrop");
        }
    }

    public void fillBlood()
    {
        count = 3;
        img.fillAmount = count / 3f;
    }


    IEnumerator boatDrop()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 holds the respawn.
        yield return new WaitForSeconds(waitTime);
        Flowchart.BroadcastFungusMessage("boatDump");       //심볼 : 아이참 엎어버렸네

        // 배 자동 부활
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

        fillBlood();

        boat.GetComponent<smallBoatController>().live();        // 선인장을 벗어났으니 다시 살림
    }
}
