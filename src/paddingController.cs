/*
 * Trigger on the padding that deflects projectiles: a ghost fire is hidden and replaced by a new
 * fire aimed at the enemy, and a bat is sent back, each with a sound at the camera.
 */
using UnityEngine;

public class paddingController : MonoBehaviour
{
    public GameObject attackFire;
    public GameObject evil;
    public GameObject backHit;
    public AudioClip hitSound;
    public AudioClip returnSound;
    public GameObject aCamera;
    public void OnTriggerEnter(Collider other)
    {
        
        if(other.tag == "ghostFire")
        {
            other.gameObject.SetActive(false);
            Instantiate(backHit, other.transform.position, other.transform.rotation);
            GameObject clone = Instantiate(attackFire, other.transform.position, other.transform.rotation);
            AudioSource.PlayClipAtPoint(returnSound, aCamera.transform.position);//音效
            clone.GetComponent<GhostFireController>().target = evil;
            // Velocity equals the offset to the enemy, so the launch speed grows with distance.
            clone.GetComponent<Rigidbody>().velocity = evil.transform.position - clone.transform.position;
        }
        if(other.tag == "bat")
        {
            other.gameObject.GetComponent<batController>().goBack();
            AudioSource.PlayClipAtPoint(hitSound, aCamera.transform.position);
        }
    }
}
