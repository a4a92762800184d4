/*
 * Sets Open on switchAC while a dog-tagged collider stays in the trigger and L is held.
 */
using UnityEngine;

public class FenceSwitch : MonoBehaviour {
	public Animator switchAC;

	public void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "dog"&&Input.GetKey(KeyCode.L)) {
			switchAC.SetBool ("Open", true);
		}
	}
}
