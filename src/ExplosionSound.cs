using UnityEngine;

public class ExplosionSound : MonoBehaviour
{
    public GameObject aCamera;
    public AudioClip explosionSound;
    // Start is called before the first frame update
    void Start()
    {
        // Plays at a camera found by name, not at the aCamera field.
        AudioSource.PlayClipAtPoint(explosionSound, GameObject.Find("ManCamera (later)").transform.position);
    }
}
