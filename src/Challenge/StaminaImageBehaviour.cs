/*
 * Fills a UI Image each frame with one player's energy, read from the scene's
 * WaveInputControllerBehaviour. mStaminaOfPlayer picks player A or B. If no controller is found,
 * the component removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public enum StaminaOfPlayer {PlayerA,PlayerB}

public class StaminaImageBehaviour : MonoBehaviour {

	public StaminaOfPlayer mStaminaOfPlayer = StaminaOfPlayer.PlayerA;

	private Image mImage;
	private WaveInputControllerBehaviour mInputController;

	void Start () {
		
		mInputController = FindObjectOfType<WaveInputControllerBehaviour> ();
		mImage = GetComponent<Image> ();

		if (mInputController == null) {

			Debug.Log ("No WaveInputControllerBehaviour found");
			GameObject.Destroy (GetComponent<StaminaImageBehaviour> ());
		}
	}

	void Update () {
		
		if (mStaminaOfPlayer == StaminaOfPlayer.PlayerA) {

			// Image clamps fillAmount to 0–1, so energy beyond that shows as empty or full.
			mImage.fillAmount = mInputController.mEnergyPlayerA;
		} else {

			mImage.fillAmount = mInputController.mEnergyPlayerB;
		}


	}
}
