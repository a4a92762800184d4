/*
 * Runs a two-option menu. W and S choose count 0 or 1, Return plays a sound and confirms, and the
 * arrow eases toward the matching anchor. Option 0 reloads the scene whose build index is gm.level
 * after three seconds. Option 1 destroys the CountSheepNumber object and loads scene index 0 after
 * three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitPanel : MonoBehaviour
{
    public Transform panelPos;
    //起始位置
    public Transform startPos;
    //離開位置
    public Transform quitPos;
    //控制順序 0起始 1離開
    public int count;
    public Transform afterPos;
    //是否選擇了
    public bool isChoose;

    public GameManager gm;
    public GameObject fadeOut;
    public Animator ac;
    public bool restart;
    public AudioClip guitarSound;
    public GameObject evilPanel;
    public GameObject boatPanel;
    public GameObject aCamera;
    //箭速度
    public float arrowSpeed = 0.1f;
    //panel速度
    public float panelSpeed = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return))
        {
            isChoose = true; 
            // Time scale goes back to 1 before either coroutine starts, because WaitForSeconds
            // counts scaled time.
            Time.timeScale = 1f;
            AudioSource.PlayClipAtPoint(guitarSound, aCamera.transform.position);
        }

        if(isChoose && count==0)
        {
            Time.timeScale = 1f;
            fadeOut.SetActive(true);
            StartCoroutine("reStartFadeout");
            
        }

        if(isChoose && count==1)
        {
            // countSheep calls DontDestroyOnLoad on itself, so it is destroyed here to stop its
            // sheepNumber from carrying into scene 0.
            Destroy(GameObject.Find("CountSheepNumber"));
            Time.timeScale = 1f; 
            fadeOut.SetActive(true);
            StartCoroutine("exitFadeout");
            
        }

        // Once Return is pressed, isChoose stays true, so selection and arrow movement stop.
        if(!isChoose)
        {
            //箭選擇方向
            if(Input.GetKeyDown(KeyCode.W) && count == 1)
            {
                count = 0;
            }
            if(Input.GetKeyDown(KeyCode.S) && count == 0)
            {
                count = 1;
            }
            //箭移動
            if(count==0)
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, startPos.position.y, transform.position.z), arrowSpeed);

            if(count==1)
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, quitPos.position.y, transform.position.z), arrowSpeed);

            
                
        }
    }

    IEnumerator reStartFadeout()
    {
        yield return new WaitForSeconds(3);
        // gm.level must be a valid build index.
        SceneManager.LoadScene(gm.level);
    }

    IEnumerator exitFadeout()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(0);
    }    
}
