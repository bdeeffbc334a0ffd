/*
 * Ends a round when the play ball leaves this trigger box. In versus mode it awards the match by
 * the side the ball left on, blocks wave input on the object named Blanket and resets the obstacle
 * timer. After a three second coroutine it spawns a new ball and unblocks input. In any other
 * spawn mode it reloads scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelBoxBehaviour : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs as a coroutine started by OnTriggerExit2D, and it is the only place here that clears
    /// the input block, so input stays blocked for the three second wait while no ball is in play.
    /// </summary>
    IEnumerator RespawnBall()
    {
        Debug.Log("RespawnBall function called");
        yield return new WaitForSeconds(3);
        SpawnBallBehavior lSpawnBallBehavior = GameObject.FindObjectOfType<SpawnBallBehavior>();
        lSpawnBallBehavior.SpawnBall();

        GameObject lWavePlane = GameObject.Find("Blanket");
        WaveInputControllerBehaviour lWaveBehaviour = lWavePlane.GetComponent<WaveInputControllerBehaviour>();
        lWaveBehaviour.mInputBlocked = false;

    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        // Only objects carrying PlayBallBehavior count, so walls, fake balls and other colliders
        // leaving the box are ignored.
        if (collision.gameObject.GetComponent<PlayBallBehavior>() == null)
        {
            return;
        }
        else //Ball is leaving screen
        {
            ObstacleActiveBoxBehaviour lObstacleActiveBoxBehaviour = GameObject.FindObjectOfType<ObstacleActiveBoxBehaviour>();
            if (lObstacleActiveBoxBehaviour != null)
            {
                if (lObstacleActiveBoxBehaviour.mObstacleSpawnType == ObstacleSpawnType.Versus)
                {
                    // The x position is read before Destroy so it can decide the winner below.
                    float lX_point = collision.gameObject.transform.position.x;
                    GameObject.Destroy(collision.gameObject);

                    // Reset Ball
                    SpawnBallBehavior lSpawnBallBehavior = GameObject.FindObjectOfType<SpawnBallBehavior>();
                    MatchMaker lMatchMaker = GameObject.FindObjectOfType<MatchMaker>();

                    if (lSpawnBallBehavior != null && lMatchMaker != null)
                    {
                        // A ball leaving at x = -3 calls WinMatch(1, 0), and any x at or above
                        // zero calls WinMatch(0, 1).
                        if (lX_point < 0.0f)
                        {
                            lMatchMaker.WinMatch(1, 0);
                        }
                        else
                        {
                            lMatchMaker.WinMatch(0, 1);
                        }

                        GameObject lWavePlane = GameObject.Find("Blanket");
                        WaveInputControllerBehaviour lWaveBehaviour = lWavePlane.GetComponent<WaveInputControllerBehaviour>();
                        lWaveBehaviour.mInputBlocked = true;
                        StartCoroutine(RespawnBall());
                    }
                    lObstacleActiveBoxBehaviour.Reset();
                }
                else
                {
                    SceneManager.LoadScene(0);
                }
            }
        }
    }
}
