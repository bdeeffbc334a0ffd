/*
 * Spawns nothing by itself: SpawnFakeBall places a prefab randomly near a given point and gives it
 * a direction.
 */
using UnityEngine;

public class SpawnFakeBallBehaviour : MonoBehaviour {

	public GameObject mPrefab;

	void Start () {
		
	}
	
	void Update () {
		
	}

	internal void SpawnFakeBall(Vector3 pos, int direction)
	{
		// Offset is 0 to 3 units up and −1 to 1 unit sideways.
		GameObject spawned = Instantiate (mPrefab, pos + Vector3.up * UnityEngine.Random.Range(0f,3f) + Vector3.right * UnityEngine.Random.Range(-1f,1f), Quaternion.identity);
		// The prefab needs FakeBallBehaviour, or this line throws.
		spawned.GetComponent<FakeBallBehaviour>().mDirection = direction;
	}
}
