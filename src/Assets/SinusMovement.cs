/*
 * Moves the object up and down along a sine wave around its starting position.
 */
using UnityEngine;

public class SinusMovement : MonoBehaviour {

	private Vector3 mPos;

	void Start () {

		mPos = transform.position;
		
	}
	
	void Update () {

		// Sin of fixedTime swings ±1 unit, one cycle about every 6.28 seconds.
		transform.position = mPos + Vector3.up * Mathf.Sin (Time.fixedTime);

	}
}
