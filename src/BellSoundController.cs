using UnityEngine;
using UnityEngine.SceneManagement;

public class BellSoundController : MonoBehaviour
{
    public AudioClip bellSound;
    public GameObject aCamera;

    // Start is called before the first frame update
    void Start()
    {
        // Plays once when this object starts, at aCamera's position.
        AudioSource.PlayClipAtPoint(bellSound, aCamera.transform.position);
    }
}
