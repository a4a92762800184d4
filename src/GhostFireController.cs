/*
 * A homing fireball whose velocity is reset each frame to its offset from target, so it moves
 * faster when far away and slows as it closes in. Its own tag picks the mode. Tagged ghostFire, it
 * hurts the target's Level2.Wmcontroller only when it explodes within explosionRange. Otherwise it
 * damages the target's EvilController on touching an enemy. count lets each fireball explode only
 * once, and the fireball hides 0.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GhostFireController : MonoBehaviour {

    public GameObject explostion;
    private int count;
	public GameObject target;
	private Rigidbody rig;
    public float explosionRange = 1f;
	// Use this for initialization
	public void Start () {

			rig = GetComponent<Rigidbody> ();

	}
	
	// Update is called once per frame
	public void Update () {
		rig.velocity = target.transform.position - transform.position;
	}

	public void OnTriggerEnter (Collider other)
    {
		if (this.tag=="ghostFire")
        {
            // Colliders with these tags pass through without setting the fireball off.
            if (other.tag == "padding"|| other.tag == "enemy"|| other.tag == "enemyFire"|| other.tag == "obstacle")
            {

            }
            else
            {
                if(count==0)
                {
                    count++;
                    Instantiate(explostion, transform.position, transform.rotation);
                    // With a range of 1, a blast 0.6 units from the target deals damage, while one
                    // 1.2 units away does not.
                    if(Vector3.Magnitude(this.transform.position-target.transform.position)<explosionRange)
                    {
                        target.GetComponent<Level2.Wmcontroller>().hitted();
                    }
                    StartCoroutine("destroyFire");
                }
            }
        }
        else if(other.tag=="enemy")
        {
            if(count==0)
            {
                count++;
                Instantiate(explostion, transform.position, transform.rotation);
                
                target.GetComponent<EvilController>().hitted();
                StartCoroutine("destroyFire");
            }
        }
	}

    IEnumerator destroyFire()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
        Destroy(this);
    }
}
