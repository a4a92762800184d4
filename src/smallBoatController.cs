/*
 * Moves the boat on the X–Z plane with WASD while canMove is set and the game runs; dead and live
 * switch that flag.
 */
using UnityEngine;

public class smallBoatController : MonoBehaviour
{	
	public float dump = 0.001f;
	public float speed = 0.5f;
	public bool canMove = true;
	// Use this for initialization
	void Start()
	{
		canMove = true;
	}

	// Update is called once per frame
	void Update()
	{
		
		Debug.Log (GetComponent<Rigidbody>().velocity);
		// A timeScale of 0.01 or lower counts as paused.
		if (Time.timeScale > 0.01f && canMove) {
			// Lerp by dump keeps only that share of the step: at speed 0.5, dump 0.001 and 60 fps,
			// a frame moves 0.5/60*0.001 ≈ 0.0000083 units. Held keys add up, so diagonals
			// combine.
			if (Input.GetKey (KeyCode.W))
				transform.position = Vector3.Lerp (transform.position, transform.position + new Vector3 (0, 0, speed) * Time.deltaTime, dump);
			if (Input.GetKey (KeyCode.S))
				transform.position = Vector3.Lerp (transform.position, transform.position + new Vector3 (0, 0, -speed) * Time.deltaTime, dump);
			if (Input.GetKey (KeyCode.A))
				transform.position = Vector3.Lerp (transform.position, transform.position + new Vector3 (-speed, 0, 0) * Time.deltaTime, dump);
			if (Input.GetKey (KeyCode.D))
				transform.position = Vector3.Lerp (transform.position, transform.position + new Vector3 (speed, 0, 0) * Time.deltaTime, dump);
		}
	}

	public void dead(){
		canMove = false;
	}

	public void live(){
		canMove = true;
	}


}
