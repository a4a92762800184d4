using UnityEngine;

public class SplashController : MonoBehaviour
{
	public GameObject splash;
	public GameObject splashManager;
	public BoatBloodController bbc;

	/// <summary>
	/// When a boat or enemy touches this trigger, spawns a splash, hides the trigger through
	/// SplashManager, and damages the boat or the enemy.
	/// </summary>
	public void OnTriggerEnter(Collider other){
		if (other.tag == "boat") {
			Instantiate (splash,transform.position,transform.rotation);
			splashManager.GetComponent<SplashManager> ().spliting (gameObject);
			bbc.damage ();
		}
		if (other.tag == "enemy") {
			
			Instantiate (splash,transform.position,transform.rotation);
			splashManager.GetComponent<SplashManager> ().spliting (gameObject);
			// An enemy-tagged collider needs an EvilController here.
			other.GetComponent<EvilController>().hitted();
			Debug.Log ("enemy");
		}

	}
}
