/*
 * Scrolls three pairs of sprites left at different speeds for parallax. When the first sprite of a
 * pair leaves the camera view, both sprites jump ahead by their spacing, so the pair loops.
 */
using UnityEngine;

public class ScrollBackgroundBehaviour : MonoBehaviour
{
    public GameObject mForegroundFirst;
    public GameObject mForegroundSecond;
    public GameObject mMiddlegroundFirst;
    public GameObject mMiddlegroundSecond;
    public GameObject mBackgroundFirst;
    public GameObject mBackgroundSecond;
    float mSpeed = -1;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        MoveSprites(mForegroundFirst, mForegroundSecond, mSpeed);
        // The middle layer moves at 0.3 and the back layer at 0.1 times the front speed.
        MoveSprites(mMiddlegroundFirst, mMiddlegroundSecond, mSpeed*0.3f);
        MoveSprites(mBackgroundFirst, mBackgroundSecond, mSpeed*0.1f);
	}

    public void MoveSprites(GameObject firstSprite, GameObject secondSprite, float speed)
    {
        firstSprite.transform.position += Vector3.right * speed * Time.fixedDeltaTime;
        secondSprite.transform.position += Vector3.right * speed * Time.fixedDeltaTime;

        if (!IsVisibleFrom(firstSprite))
        {
            Debug.Log("Foreground not visible");
            // Example: first at -20 and second at 0 give a gap of 20, so they move to 0 and 20.
            Vector3 diff = secondSprite.transform.position - firstSprite.transform.position;
            firstSprite.transform.position += diff;
            secondSprite.transform.position += diff;
        }
    }
    public static bool IsVisibleFrom(GameObject sprite)
    {
        var renderer = sprite.GetComponent<SpriteRenderer>();
        // Tests the renderer bounds against the frustum of the first Camera found.
        Camera cam = GameObject.FindObjectOfType<Camera>();
        var planes = GeometryUtility.CalculateFrustumPlanes(cam);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
}
