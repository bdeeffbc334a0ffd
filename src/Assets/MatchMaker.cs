/*
 * Keeps two scores and a round timer. WinMatch adds points, redraws both score texts and restarts
 * the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MatchMaker : MonoBehaviour
{
    private uint mScoreA = 0;
    private uint mScoreB = 0;
    public Text mScoreAText;
    public Text mScoreBText;
    public Text mTimerText;

    private float mStartTime = 0.0f;
    // Use this for initialization
    void Start()
    {
        // Adding zero wins only draws the starting scores and sets the timer start.
        WinMatch(0, 0);
    }

    private void FixedUpdate()
    {
        // Shows the whole seconds since the last WinMatch call.
        mTimerText.text = ((int)(Time.fixedTime-mStartTime)).ToString();
    }

    public void WinMatch(uint winA, uint winB)
    {
        // The check comes before adding, so a score of 9 plus 1 reloads scene 0.
        if ((mScoreA + winA) >= 10 || (mScoreB + winB) >= 10)
        {
            SceneManager.LoadScene(0);
        }

        mScoreA += winA;
        mScoreB += winB;
        mScoreAText.text = mScoreA.ToString();
        mScoreBText.text = mScoreB.ToString();

        mStartTime = Time.fixedTime;
    }
}
