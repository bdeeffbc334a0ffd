/*
 * A wall obstacle. Start picks a random sprite, one of four motion types, a spin direction,
 * speeds, a range and a starting angle. Each physics step moves a base position left by
 * mMoveSpeed·mMoveDirection and adds a sine offset for the translate types. mLifeTime counts down
 * once per step.
 */
using System;
using UnityEngine;

public enum WallType {Static,Rotate,TranslateX,TranslateY}

public class WallBehaviour : MonoBehaviour {

	public Sprite[] mSprites;
	private int mRotateDirection;
	public int mLifeTime = 200;
	public float mMoveSpeed = 0.1f;
	private float mRotateSpeed;
	private float mTranslateRange;
	private float mTranslateSpeed;
	private WallType mWallType;
	private float mTime;

	internal int mMoveDirection = 1;
	 
	private Vector3 mPos;

	void Start () {

		GetComponent<SpriteRenderer> ().sprite = mSprites [UnityEngine.Random.Range (0, mSprites.Length)];
		// The integer Random.Range excludes its upper bound, so this yields 0..3, covering all
		// four WallType values.
		mWallType = (WallType)UnityEngine.Random.Range (0, 4);
		// Yields -1 or 1.
		mRotateDirection = UnityEngine.Random.Range (0, 2) * 2 - 1;
		mRotateSpeed = UnityEngine.Random.Range (1f, 5f);
		mTranslateRange = UnityEngine.Random.Range (.1f, 1f);
		mTranslateSpeed = UnityEngine.Random.Range (1f, 5f);
		mTime = 0f;

		transform.Rotate (Vector3.forward * UnityEngine.Random.Range (0f, 360f));

		mPos = transform.position;
	}

	void FixedUpdate() {
		
		mTime += Time.fixedDeltaTime;
		// Resetting the position stops the sine offset from piling up; rotation still accumulates.
		transform.position = Vector3.zero;

		switch (mWallType) {
		case WallType.Rotate:
			transform.Rotate (Vector3.forward * mRotateSpeed * mRotateDirection);
			break;
		case WallType.TranslateX:
			transform.position = Vector3.right * Mathf.Sin(mTime * mTranslateSpeed) * mTranslateRange;
			break;
		case WallType.TranslateY:
			transform.position = Vector3.up * Mathf.Sin(mTime * mTranslateSpeed) * mTranslateRange;
			break;
		}

		mLifeTime--;
		mPos.x -= mMoveSpeed * mMoveDirection;
		transform.position += mPos;
	}
}
