/*
 * Spawns obstacles at a steady rate from a trigger box and removes them when they leave it.
 * FixedUpdate turns elapsed time into an allowed obstacle count and spawns one wall or fake ball
 * per step while fewer are counted. OnTriggerExit2D destroys leaving obstacles and lowers the
 * count so new ones can appear. In versus mode the rate is set to zero at start when the stored
 * VsObstacleOn value is 0.
 */
using UnityEngine;

public class ObstacleActiveBoxBehaviour : MonoBehaviour
{
    public float mObstaclesPerSecond = 0.1f;
    public ObstacleSpawnType mObstacleSpawnType = ObstacleSpawnType.Challenge;
    private int mObstacleCount;
    private int mObstacleMaxCount;
    private float mTime;
    // Use this for initialization
    void Start()
    {
        mObstacleCount = 0;
        mObstacleMaxCount = 0;
        mTime = 0.0f;

        // Check player pref for versus mode
        if (mObstacleSpawnType == ObstacleSpawnType.Versus)
        {
            if (PlayerPrefs.HasKey("VsObstacleOn"))
            {
                if (PlayerPrefs.GetInt("VsObstacleOn") == 0)
                    mObstaclesPerSecond = 0;
            }
        }
    }

    private void FixedUpdate()
    {

        mTime += Time.fixedDeltaTime;
        // At 0.1 per second, 25 seconds give floor(2.5) = 2 allowed obstacles, and at most one is
        // spawned per physics step.
        mObstacleMaxCount = Mathf.FloorToInt(mTime * mObstaclesPerSecond);

        if (mObstacleCount < mObstacleMaxCount)
        {
            int RNG = Random.Range(0, 10);
            if (RNG < 5)  //50% Chance to spawn Wall, 50% Chance to spawn fake ball
            {
                SpawnWall();
            }
            else
            {
                SpawnFakeBall();
            }

            mObstacleCount++;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<WallBehaviour>() != null)
        {
            GameObject.Destroy(collision.gameObject);
            mObstacleCount--;
        }
        if (collision.gameObject.GetComponent<FakeBallBehaviour>() != null)
        {
            GameObject.Destroy(collision.gameObject);
            mObstacleCount--;
        }
    }

    public void SpawnWall()
    {
        SpawnWallBehaviour lSpawnWallBehaviour = GameObject.FindObjectOfType<SpawnWallBehaviour>();
        Vector3 lPos = transform.position;
        BoxCollider2D lObstacleBorders = GetComponent<BoxCollider2D>();
        int lWallOrientation = 1;
        if (mObstacleSpawnType == ObstacleSpawnType.Challenge)
        {
            // The box's own x cancels out, so walls sit at 90% of half the collider width: a width
            // of 10 gives x = 4.5.
            lPos.x = lPos.x + (0.9f * lObstacleBorders.size.x / 2 - lPos.x);
        }
        else
        {
            lWallOrientation = Random.Range(0, 2) * 2 - 1;
            // Orientation is -1 or 1, so with the box at x = 0 and a width of 10 the wall lands at
            // 4.5 or -4.5.
            lPos.x = lPos.x + lWallOrientation * (0.9f * lObstacleBorders.size.x / 2 - lPos.x);
        }

        lSpawnWallBehaviour.SpawnWall(lPos, lWallOrientation);
    }

    public void SpawnFakeBall()
    {
        SpawnFakeBallBehaviour lSpawnFakeBallBehaviour = GameObject.FindObjectOfType<SpawnFakeBallBehaviour>();
        Vector3 lPos = transform.position;
        int lBallDirection = 1;
        lPos.y = lPos.y + 3;

        lSpawnFakeBallBehaviour.SpawnFakeBall(lPos, lBallDirection);
    }
    /// <summary>
    /// Restarts the rate clock but keeps mObstacleCount, so nothing new spawns until the allowed
    /// count again exceeds the obstacles still counted.
    /// </summary>
    internal void Reset()
    {
        mTime = 0.0f;
        mObstacleMaxCount = 0;
    }

}
