/*
 * Spawns one prefab instance at start, mHeight units straight above the world origin, and
 * SpawnBall can spawn more later.
 */
using UnityEngine;

public class SpawnBallBehavior : MonoBehaviour {

	public GameObject mPrefab;

	// Space above water
	public float mHeight = 3f;

	void Start () {
		SpawnBall ();
	}
	
	void Update () {
		
	}

	internal void SpawnBall(){
		Instantiate (mPrefab, Vector3.up * mHeight, Quaternion.identity);
	}
}
