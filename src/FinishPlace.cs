/*
 * When an object tagged human enters the trigger, copies gm.countSheepNum() into the persistent
 * countSheep object, shows the fade and loads scene index 2 after four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishPlace : MonoBehaviour
{
    public GameObject fadeOut;
    public GameManager gm;

    public void OnTriggerEnter(Collider other) {
        if(other.tag=="human"){
            GameObject.Find("CountSheepNumber").GetComponent<countSheep>().sheepNumber = gm.countSheepNum();
            fadeOut.SetActive(true);
            StartCoroutine("loadLevel2");
        }
    }

    IEnumerator loadLevel2(){
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene(2);
    }

    
}
