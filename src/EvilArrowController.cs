/*
 * Handles a two-option arrow on a death panel. W and S pick count 0 or 1, Return confirms, and the
 * arrow eases toward the matching anchor's height. Option 0 replays the fade, calls
 * ra.reStartBottom and hides deadPanel. Option 1 loads scene index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EvilArrowController : MonoBehaviour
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

    public RestartAController ra;
    public GameObject deadPanel;
    //箭速度
    public float arrowSpeed = 0.1f;
    //panel速度
    public float panelSpeed = 0.1f;
    public GameObject fade;
    public Animator ac;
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
        }

        if(isChoose && count==0)
        {
            // Reset first so the restart runs once and arrow control resumes in the same frame.
            isChoose = false;
            // Switching fade off and then on makes it go through activation again, even if it was
            // already active.
            fade.SetActive(false);
            fade.SetActive(true);
            ra.reStartBottom();
            deadPanel.SetActive(false);
        }

        if(isChoose && count==1)
        {
            SceneManager.LoadScene(0);
        }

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
            {
                // Only y changes, and x and z keep the arrow's own values.
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, startPos.position.y, transform.position.z), arrowSpeed);
            }

            if(count==1){
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, quitPos.position.y, transform.position.z), arrowSpeed);
            }
        }

        
        

    }

    
}
