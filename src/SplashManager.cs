/*
 * Plays the splash sound at the camera and hides the given object for five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashManager : MonoBehaviour
{
	public GameObject aCamera;
	public AudioClip splashSound;


	public void spliting(GameObject split){
		AudioSource.PlayClipAtPoint (splashSound, aCamera.transform.position);
		// The coroutine runs on this manager, so it keeps going while the hidden object is
		// inactive.
		StartCoroutine ("showAgain",split);
	}

	IEnumerator showAgain(GameObject split){
		split.SetActive (false);
		yield return new WaitForSeconds (5f);
		split.SetActive (true);
	}

}
