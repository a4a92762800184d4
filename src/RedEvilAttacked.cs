/*
 * Flashes the skinned mesh to attackedColor twice when attcked is called, restoring the colour
 * saved in Start.
 */
using UnityEngine;
using System.Collections;


public class RedEvilAttacked : MonoBehaviour
{
	public Color attackedColor;
	private Color m;
	public float timeSlot = 1f;
    // Use this for initialization
    void Start()
    {
		// If attcked runs before Start, m still holds its default value.
		m = GetComponent<SkinnedMeshRenderer> ().material.color;
    }

	public void attcked(){
		StartCoroutine ("turnRed");
	}
    
	/// <summary>
	/// Lasts three timeSlot waits, 3 seconds at the default 1.
	/// </summary>
	IEnumerator turnRed(){
		GetComponent<SkinnedMeshRenderer> ().material.color = attackedColor;
		yield return new WaitForSeconds (timeSlot);
		GetComponent<SkinnedMeshRenderer> ().material.color = m;
		yield return new WaitForSeconds (timeSlot);
		GetComponent<SkinnedMeshRenderer> ().material.color = attackedColor;
		yield return new WaitForSeconds (timeSlot);
		GetComponent<SkinnedMeshRenderer> ().material.color = m;
	}
}
