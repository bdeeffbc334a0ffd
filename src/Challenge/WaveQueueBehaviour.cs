/*
 * Keeps two fixed-length queues of recent wave heights, one per player. Each push drops the oldest
 * value, so the length stays at the blanket's element count, or 100 without a blanket. Readers
 * blend both queues across the blanket and can map a world x position to a blended height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveQueueBehaviour : MonoBehaviour {

	public Queue<float> mWaveValuesPlayerA;
	public Queue<float> mWaveValuesPlayerB;

	public float mBlanketWidth;
	public float mBlanketWorldPosX;
	public float mExponent = 1f;

	void Start () {
		
		SpawnBlanketBehaviour sbb = FindObjectOfType<SpawnBlanketBehaviour> ();

		if (sbb != null) {
			mBlanketWidth = sbb.mWidth;
			mBlanketWorldPosX = sbb.transform.position.x;
		}

		int queueSize = sbb != null ? sbb.mNumElements : 100;

		float[] arr = new float[queueSize];

		// Both queues start from the same zero array. A size of 0 would make the first Dequeue
		// throw.
		mWaveValuesPlayerA = new Queue<float> (arr);
		mWaveValuesPlayerB = new Queue<float> (arr);
	}

	void Update () {
		
	}

	public void PushHeightValuePlayerA(float height){
		mWaveValuesPlayerA.Dequeue ();
		mWaveValuesPlayerA.Enqueue (height);
	}

	public void PushHeightValuePlayerB(float height){
		mWaveValuesPlayerB.Dequeue ();
		mWaveValuesPlayerB.Enqueue (height);
	}

	public float[] GetHeightValuesArrayPlayerA(){
		return mWaveValuesPlayerA.ToArray();
	}

	public float[] GetHeightValuesArrayPlayerB(){
		return mWaveValuesPlayerB.ToArray();
	}

	public float[] GetSummedHeightValueArray(){
		float[] arr = GetHeightValuesArrayPlayerA ();
		float[] arr2 = GetHeightValuesArrayPlayerB ();

		int len = arr.Length;

		float[] res = new float[len];

		for (int i = 0; i < len; i++) {

			float f = (float)i / (len - 1);
			f = Mathf.Pow (f,mExponent);

			// Player A's weight rises from 0.2 to 1.0 along the array while B, read in reverse,
			// falls from 1.0 to 0.2. mExponent bends that curve.
			res[i] = (f * 0.8f + 0.2f) * arr [i] + ( (1f - f) * 0.8f + 0.2f ) * arr2 [len - i - 1];
		}

		return res;
	}

	public float GetHeightValueForWorldPosX(float worldPosX){

		float startPos = mBlanketWorldPosX - mBlanketWidth / 2;
		float[] arr = GetSummedHeightValueArray ();
		int len = arr.Length;

		// For example, with the blanket at x 0, width 10 and 100 elements, x 2.5 gives
		// (7.5/10)·100 = 75. Positions outside the blanket clamp to the ends.
		int i = (int)Mathf.Clamp ((worldPosX - startPos) / mBlanketWidth * len,0,len - 1);

		return arr[i];
	}
}
