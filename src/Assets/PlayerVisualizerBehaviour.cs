/*
 * Places the two player figures just past the blanket's ends. Each frame it raises their hands to
 * the heights of the blanket's outermost points and, once a ball exists, turns both figures to
 * look at it.
 */
using UnityEngine;

public class PlayerVisualizerBehaviour : MonoBehaviour
{
    public PlayerAnimationBehaviour mPlayerAAnimation;
    public PlayerAnimationBehaviour mPlayerBAnimation;

    PlayBallBehavior mBall;
    SpawnBlanketBehaviour mBlanket;

    float mWidth;
	// Use this for initialization
	void Start ()
    {
        mBlanket = GameObject.FindObjectOfType<SpawnBlanketBehaviour>();
        // Half the blanket width serves as each end's x offset, and the players stand one unit
        // beyond it.
        mWidth = mBlanket.mWidth * 0.5f;
        transform.position = mBlanket.transform.position - 2 * Vector3.up;
        mPlayerAAnimation.transform.localPosition = (mWidth+1) * Vector3.right;
        mPlayerBAnimation.transform.localPosition = -(mWidth + 1) * Vector3.right;
    }
	

	// Update is called once per frame
	void Update ()
    {
        // Player A holds the last sample at +mWidth and player B holds the first at -mWidth. Both
        // heights are scaled by mHeight.
        Vector3 posHandA = new Vector3(mWidth, mBlanket.mYCoords[mBlanket.mNumElements - 1] * mBlanket.mHeight, 0.0f);
        Vector3 posHandB = new Vector3(-mWidth, mBlanket.mYCoords[0] * mBlanket.mHeight, 0.0f);

        mPlayerAAnimation.SetHandPos(posHandA);
        mPlayerBAnimation.SetHandPos(posHandB);


        // The ball is searched for each frame until one is found, and the look-at targets stay
        // unchanged until then.
        if (mBall == null)
        {
            mBall = GameObject.FindObjectOfType<PlayBallBehavior>();
        }
        else
        {
            mPlayerAAnimation.SetLookAtPos(mBall.transform.position);
            mPlayerBAnimation.SetLookAtPos(mBall.transform.position);
        }

	}
}
