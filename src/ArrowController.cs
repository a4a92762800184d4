/*
 * Drives a two-option menu arrow. W and S switch count between 0 and 1 with a click sound, Return
 * confirms the choice, and the arrow eases up or down toward the matching anchor. Confirming 0
 * plays a sound, shows fadeOut and loads scene index 6 after three seconds. Confirming 1 quits the
 * application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArrowController : MonoBehaviour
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
    //箭速度
    public float arrowSpeed = 0.1f;
    //panel速度
    public float panelSpeed = 0.1f;
    public Animator ac;
    public GameObject fadeOut;
    public GameObject fadeIn;
    public GameObject monk;
    public GameObject camera;
    public GameObject panel;
    public AudioClip guitarSound;
    public AudioClip switchSound;
    public Transform aCamera;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Forces normal time every frame, because the WaitForSeconds in startGame counts scaled
        // time and would never finish at a zero time scale.
        Time.timeScale = 1f;
        if(Input.GetKeyDown(KeyCode.Return))
        {
            isChoose = true;
        }

        if(isChoose && count==0)
        {
            // Cleared at once so the start branch runs for only one frame, and the arrow stays
            // movable during the fade.
            isChoose = false;
            AudioSource.PlayClipAtPoint(guitarSound, aCamera.transform.position);
            fadeOut.SetActive(true);
            StartCoroutine("startGame");
        }

        if(isChoose && count==1)
        {
            Application.Quit();
        }

        if(!isChoose)
        {
            //箭選擇方向
            if(Input.GetKeyDown(KeyCode.W) && count == 1)
            {
                AudioSource.PlayClipAtPoint(switchSound, aCamera.transform.position);
                count = 0;
            }

            if(Input.GetKeyDown(KeyCode.S) && count == 0)
            {
                AudioSource.PlayClipAtPoint(switchSound, aCamera.transform.position);
                count = 1;
            }
            

            //箭移動
            if(count==0)
            {
                // Lerp changes only y and covers arrowSpeed of the remaining gap each frame. With
                // 0.1 and a 2-unit gap, the gap is 1.8 after one frame and 1.62 after two.
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, startPos.position.y, transform.position.z), arrowSpeed);
            }
                

            if(count==1){
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, quitPos.position.y, transform.position.z), arrowSpeed);
            }
                
        }

        
        

    }

    /// <summary>
    /// Waits three seconds so the fade can play before the scene changes.
    /// </summary>
    IEnumerator startGame(){
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(6);
    }
    
    
}
