/*
 * Spawns nothing by itself: SpawnWall places a prefab randomly near a given point and sets its
 * move direction.
 */
using System;
using UnityEngine;

public class SpawnWallBehaviour : MonoBehaviour {

	public GameObject mPrefab;

	void Start () {
		
	}
	
	void Update () {
		
	}

	internal void SpawnWall(Vector3 pos, int direction){
		
		// Offset is 0 to 3 units up and −1 to 1 unit sideways.
		GameObject spawned = Instantiate (mPrefab, pos + Vector3.up*UnityEngine.Random.Range(0f,3f) + Vector3.right*UnityEngine.Random.Range(-1f,1f), Quaternion.identity);
		// The prefab needs WallBehaviour, or this line throws.
		spawned.GetComponent<WallBehaviour>().mMoveDirection = direction;
	}
}
