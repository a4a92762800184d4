/*
 * A magic circle that slides toward the target horizontally while keeping its height. After 10 s
 * it explodes, spawns a trackFire linked to the boss and hides itself. It is destroyed early if
 * the boss's canStart turns false.
 */
using UnityEngine;

public class fieldTracker : MonoBehaviour
{
    public GameObject target;
    public GameObject explosion;
	public GameObject fire;
    public float timeDelate;
    public GameObject evil;
    public float levelTime = 0.1f;

	void Update ()
    {
        timeDelate += Time.deltaTime;
        // Each frame it closes levelTime of the remaining gap, which is 10% at 0.1, so its speed
        // depends on the frame rate.
        transform.position = Vector3.Lerp(transform.position, new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z), levelTime);

        if (timeDelate>10f)
        {
            Instantiate(explosion, transform.position, transform.rotation);
			GameObject trackFire = Instantiate (fire, transform.position, Quaternion.Euler (0, -90, 90));
			trackFire.GetComponent<trackFireController> ().evil = evil;
            gameObject.SetActive(false);
        }

        if(!evil.GetComponent<EvilController>().canStart)
        {
            Destroy(this.gameObject);
        }
	}
}
