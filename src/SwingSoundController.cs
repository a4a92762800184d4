/*
 * Plays the swing clip once each time the monk's layer-0 animator enters torch_attack, waitTime
 * seconds after the state is first seen. The sound plays at the camera's position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwingSoundController : MonoBehaviour
{
    public AudioClip swingSound;
    public GameObject monk,aCamera;
    public bool canSwing = true;
    public float waitTime = 1;

    // Update is called once per frame
    void Update()
    {
        if (canSwing)
        {
            AnimatorStateInfo stateInfo = monk.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
            if (stateInfo.IsName("torch_attack"))
            {
                // canSwing stays false until some frame sees layer 0 outside torch_attack, so a
                // held attack state gives only one sound.
                canSwing = false;
                StartCoroutine("playSound");
            }
        }
        if (!monk.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("torch_attack"))
        {
            canSwing = true;
        }



    }

    IEnumerator playSound()
    {
        yield return new WaitForSeconds(waitTime);
        AudioSource.PlayClipAtPoint(swingSound,aCamera.transform.position);
    }
}
