/*
 * Plays the end clip at the camera's position on start, and activates the bad-end panel whenever
 * showPanel is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BadEndController : MonoBehaviour
{
    public GameObject badEndPanel;

    public AudioClip endSound;
    public GameObject aCamera;

    public void Start(){
        AudioSource.PlayClipAtPoint(endSound, aCamera.transform.position);
    }

    public void showPanel(){
        badEndPanel.SetActive(true);
    }
}
