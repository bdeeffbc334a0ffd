/*
 * Each physics step reads two players' key or button input, turns it into one wave height per
 * player, and pushes both heights into the WaveQueueBehaviour found in Start. mInputType picks one
 * of three schemes. TypeA is a damped spring kicked when a key is released. TypeB is a spring
 * driven by a decaying held-button force, scaled by stamina. TypeC ramps a value between -1 and 1.
 * When mInputBlocked is set, TypeA and TypeB stop reading input but keep simulating, while TypeC
 * skips the whole step.
 */
using System;
using UnityEngine;

// Type A: Push up and push down the wave
// Type B: Push the blanket away with the players hand
public enum InputType { TypeA, TypeB, TypeC }

public class WaveInputControllerBehaviour : MonoBehaviour {

	
	public InputType mInputType = InputType.TypeA;
	public bool mInputBlocked = false;

	private int mDirectionPlayerA;
	private int mDirectionPlayerB;
	/// <summary>
	/// TypeB step size: each step adds velocity times this to the height.
	/// </summary>
	public float mDelta = 0.5f;
	private float mHeightPlayerA;
	private float mHeightPlayerB;
	private Vector3 mPos;
	private float mTimePlayerA;
	private float mTimePlayerB;
	private WaveQueueBehaviour mWaveQueue;

	// Type A parameter
	private float mMultiplicatorA = 0f;
	private float mMultiplicatorB = 0f;
	private float mStartTimeButtonPressedPlayerA = 0f;
	private float mStartTimeButtonPressedPlayerB = 0f;

	// Type B parameter
	private bool mKeyDownPlayerA = false;
	/// <summary>
	/// TypeB damping factor, applied to the velocity each step.
	/// </summary>
	public float mDaempfung = 0.9f;
	public float mPlayerStrength = 0.4f;
	private float mVelocityPlayerA = 0f;
	private float mAddForcePlayerA = 0f;
	private float mAddForceMultiplierPlayerA = 0f;
	/// <summary>
	/// TypeB: a player's energy is multiplied by this each step the button is held, then clamped to
	/// 0..1.
	/// </summary>
	public float mStaminaUsage = 0.99f;
	/// <summary>
	/// TypeB: energy regained each step the button is up.
	/// </summary>
	public float mStaminaRegen = 0.005f;

	private bool mKeyDownPlayerB;
	private float mAddForceMultiplierPlayerB;
	private float mAddForcePlayerB;
	private float mVelocityPlayerB;

	public float mEnergyPlayerB;
	public float mEnergyPlayerA;

	void Start () {
		mWaveQueue = FindObjectOfType<WaveQueueBehaviour> ();

		mTimePlayerA = 0f;
		mDirectionPlayerA = 1;

		mTimePlayerB = 0f;
		mDirectionPlayerB = 1;

		mHeightPlayerA = 0f;
		mVelocityPlayerA = 0f;
		mAddForcePlayerA = 0f;
		mEnergyPlayerA = 1f;

		mHeightPlayerB = 0f;
		mVelocityPlayerB = 0f;
		mAddForcePlayerB = 0f;
		mEnergyPlayerB = 1f;

        // If StaminaOn is stored as 0, usage 1 and regen 0 keep energy at 1, so force is never
        // scaled down.
        if (PlayerPrefs.HasKey("StaminaOn"))
        {

            if (PlayerPrefs.GetInt("StaminaOn") == 0) {

                mStaminaUsage = 1f;
                mStaminaRegen = 0f;
            }
        }
	}

	void FixedUpdate(){

		switch (mInputType) {
		case InputType.TypeA:
			InputTypeAUpdate ();
			break;
		case InputType.TypeB:
			InputTypeBUpdate ();
			break;
		case InputType.TypeC:
			InputTypeCUpdate ();
			break;
		}
	}

	private void InputTypeAUpdate(){

		if (!mInputBlocked) {

			if (Input.GetKeyDown ("space")) {
				mStartTimeButtonPressedPlayerA = Time.time;
			}

			if (Input.GetKeyDown ("q")) {
				mStartTimeButtonPressedPlayerB = Time.time;
			}

			if (Input.GetKeyUp ("space")) {
				float diff = Time.time - mStartTimeButtonPressedPlayerA;

				// A hold longer than 2 s adds 10 per whole second, capped at 5. For example, a 3.7
				// s hold gives value 3 and adds 30.
				if (diff > 2f) {
					int value = (int)Math.Min (diff, 5f);

					mVelocityPlayerA += 10f * value;
				} else {

					int sign = mVelocityPlayerA >= 0f ? 1 : -1;
					// This is true when height is zero or on the opposite side to the velocity's
					// sign. In that case the velocity is boosted to 2*(5+v); otherwise it is
					// damped to 0.8v.
					if (-mHeightPlayerA * sign >= 0f) {
						mVelocityPlayerA = 2f * (5f + mVelocityPlayerA);
					} else {
						mVelocityPlayerA = 0.8f * mVelocityPlayerA;
					}
				}

				Debug.Log (mVelocityPlayerA);

				float maxV = 50f;
				// Keeps player A's velocity within ±50.
				mVelocityPlayerA = Mathf.Clamp (mVelocityPlayerA, -maxV, maxV);
			}

			if (Input.GetKeyUp ("q")) {
				float diff = Time.time - mStartTimeButtonPressedPlayerB;

				if (diff > 3f) {
					int value = (int)Math.Min (diff, 5f);

					mVelocityPlayerB += 50f * value;
				} else {
					if (mHeightPlayerB >= 0f) {
						mVelocityPlayerB += 10f;
					} else {
						mVelocityPlayerB -= 10f;
					}
				}

			}
		}

		float w = 1f;
		// Gives a spring acceleration of -(2π)²·h, about -39.5·h. At h = 1 and a 0.02 s step,
		// velocity drops by about 0.79 before the 0.98 damping.
		float w2 = (2f * Mathf.PI) / w;
		float M = 1f;
		float f = -M * w2 * w2 * mHeightPlayerA;
		float f2 = -M * w2 * w2 * mHeightPlayerB;

		float A = f / M;
		float A2 = f2 / M;

		mVelocityPlayerA = 0.98f * mVelocityPlayerA + A * Time.deltaTime;
		mHeightPlayerA += mVelocityPlayerA * Time.deltaTime;

		if (mWaveQueue != null)
			mWaveQueue.PushHeightValuePlayerA (mHeightPlayerA);

		mVelocityPlayerB = 0.98f * mVelocityPlayerB + A2 * Time.deltaTime;
		mHeightPlayerB += mVelocityPlayerB * Time.deltaTime;

		if (mWaveQueue != null)
			mWaveQueue.PushHeightValuePlayerB (mHeightPlayerB);
	}

	private void InputTypeBUpdate(){

		// Player A's state responds to the PlayerBButton input, and player B's state to
		// PlayerAButton.
		if (!mInputBlocked && Input.GetButton ("PlayerBButton")) {

			mAddForcePlayerA += mPlayerStrength;
			mKeyDownPlayerA = true;

			mEnergyPlayerA = Mathf.Clamp01 (mEnergyPlayerA * mStaminaUsage);

		} else {

			mKeyDownPlayerA = false;
			mEnergyPlayerA = Mathf.Clamp01 (mEnergyPlayerA + mStaminaRegen);
		}

		// The held force decays by 5% each step, so a released button fades out instead of
		// stopping instantly.
		mAddForcePlayerA *= 0.95f;

		// The spring pulls the height back toward 0, and the force only counts in proportion to
		// the remaining energy.
		mVelocityPlayerA = (mVelocityPlayerA + (mAddForcePlayerA * mEnergyPlayerA - mHeightPlayerA)) * mDaempfung;
		mHeightPlayerA = mVelocityPlayerA*mDelta + mHeightPlayerA;

		if (!mInputBlocked && Input.GetButton ("PlayerAButton")) {

			mKeyDownPlayerB = true;

			mAddForcePlayerB += mPlayerStrength;
			mEnergyPlayerB = Mathf.Clamp01 (mEnergyPlayerB * mStaminaUsage);

		} else {

			mKeyDownPlayerB = false;
			mEnergyPlayerB = Mathf.Clamp01 (mEnergyPlayerB + mStaminaRegen);
		}

		mAddForcePlayerB *= 0.95f;

		mVelocityPlayerB = (mVelocityPlayerB + (mAddForcePlayerB * mEnergyPlayerB - mHeightPlayerB)) * mDaempfung;
		mHeightPlayerB = mVelocityPlayerB * mDelta + mHeightPlayerB;

		if (mWaveQueue != null)
			mWaveQueue.PushHeightValuePlayerA (mHeightPlayerA);

		if (mWaveQueue != null)
			mWaveQueue.PushHeightValuePlayerB (mHeightPlayerB);
	}

	private void InputTypeCUpdate()
	{
		if (mInputBlocked)
			return;

		 float maxTime = 0.1f;

		 // The step shrinks as the value nears ±1: 0.1 at 0 and 0.06 at 0.8.
		 float multiplier = (1f - Mathf.Abs(mTimePlayerA)) * 0.5f + 0.5f;
		 float multiplier2 = (1f - Mathf.Abs(mTimePlayerB)) * 0.5f + 0.5f;


		 float preTime = Mathf.Abs(mTimePlayerA);

		if (Input.GetButton ("PlayerAButton")) {
			mTimePlayerA = Mathf.Min (mTimePlayerA + maxTime*multiplier, 1f);

		} else {
			
			mTimePlayerA = Mathf.Max (mTimePlayerA - maxTime*multiplier, -1f );
		}

		if (Input.GetButton ("PlayerBButton")) {
			mTimePlayerB = Mathf.Min (mTimePlayerB + maxTime*multiplier2, 1f);

		} else {

			mTimePlayerB = Mathf.Max (mTimePlayerB - maxTime*multiplier2, -1f );
		}
		// Uses the value from before this step's change. A space press or release while it sits in
		// 0.8..0.95 raises mMultiplicatorA by 0.5, up to 5.
		if (preTime >= 0.8f && preTime < 0.95f)
		{
			if (Input.GetKeyUp ("space") || Input.GetKeyDown ("space")) {
				
					mMultiplicatorA = Mathf.Min (mMultiplicatorA + 0.5f, 5f);
			}

		}

		// Decays by one fixed step's time per step, never below 0.
		mMultiplicatorA = Mathf.Max (mMultiplicatorA - Time.fixedDeltaTime, 0f);

		Debug.Log (mMultiplicatorA);
		// Doubling maps the -1..1 ramp to wave heights of -2..2.
		float y = mTimePlayerA * 2f;
		float y2 = mTimePlayerB * 2f;

		if (mWaveQueue != null) {
			mWaveQueue.PushHeightValuePlayerA (y);
			mWaveQueue.PushHeightValuePlayerB (y2);
		}
	}

	/// <summary>
	/// Zeroes both TypeC ramp values.
	/// </summary>
	public void resetInputTime()
	{
		mTimePlayerA = 0f;
		mTimePlayerB = 0f;
	}
}
