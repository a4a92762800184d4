/*
 * A human entering this trigger shows the fade and plays the guitar clip at this position. Scene 1
 * loads three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadLevel1 : MonoBehaviour
{
    public GameObject fadeOut;
    public AudioClip guitarSound;

    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "human")
        {
            fadeOut.SetActive(true);
            StartCoroutine("fadeout");
            AudioSource.PlayClipAtPoint(guitarSound, transform.position);
        }
    }

    IEnumerator fadeout()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(1);
    }
}
