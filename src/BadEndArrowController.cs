using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// 워터폴 배드엔딩 씬에서 쓰는 스크립트

public class BadEndArrowController : MonoBehaviour
{
    public AudioClip guitarSound;
    public GameObject fadeOut;
    public GameObject aCamera;

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))           //Return 키 입력 받으면 -> 시작 화면
        {
            // Looked up by name, so renaming that object breaks this cleanup.
            Destroy(GameObject.Find("CountSheepNumber"));
            fadeOut.SetActive(true);        //3초 뒤에 씬 전환
            AudioSource.PlayClipAtPoint(guitarSound, aCamera.transform.position);
            // Started by its name string, so renaming the fadeout method must keep this string in
            // step.
            StartCoroutine("fadeout");
        }
    }

    IEnumerator fadeout()
    {
        yield return new WaitForSeconds(3f);         // 3초 대기 -> 사운드 따라가기

        SceneManager.LoadScene(0);
    }
}
