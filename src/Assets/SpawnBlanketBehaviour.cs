/*
 * Draws a wavy line and gives it a matching 2D polygon collider. Awake adds the collider and a
 * LineRenderer. Each FixedUpdate then takes summed heights from the required WaveQueueBehaviour
 * and rebuilds both the collider and the line from them.
 */
using UnityEngine;

[RequireComponent(typeof(WaveQueueBehaviour))]
public class SpawnBlanketBehaviour : MonoBehaviour
{
    public int mNumElements = 200;
    public float mWidth = 10.0f;
    public float mHeight = 0.5f;
    public float mSpeed = 1;
    
    PolygonCollider2D mPolyCollider;
    public Material mMaterial;
    float mWidth_half;
    Vector2[] mColliderPoints;


    LineRenderer mLineRenderer;
    Vector3[] mRendererPoints;

    public float[] mYCoords;

    WaveQueueBehaviour mWaveQueueBehaviour;

    public void Awake()
    {
        mWidth_half = mWidth * 0.5f;
        mPolyCollider = gameObject.AddComponent<PolygonCollider2D>();


        mLineRenderer = gameObject.AddComponent<LineRenderer>();
        mWaveQueueBehaviour = gameObject.GetComponent<WaveQueueBehaviour>();

        mLineRenderer.numPositions = mNumElements;
        mLineRenderer.startWidth = mLineRenderer.endWidth = 0.1f;
        mLineRenderer.startColor = mLineRenderer.endColor = new Color(0.8f, 0.6f, 0.27f);

        mLineRenderer.material = new Material(Shader.Find("Unlit/Color"));
        mLineRenderer.material.color = new Color(0.8f, 0.6f, 0.27f);
        if(mMaterial != null)
            mLineRenderer.material = mMaterial;

        mColliderPoints = new Vector2[mNumElements+1];
        mRendererPoints = new Vector3[mNumElements];

        // The extra last point lies far below the line and closes the polygon, so the collider is
        // a solid shape under the line.
        mColliderPoints[mColliderPoints.Length - 1] = new Vector2(0, -100.0f);

        mYCoords = new float[mNumElements];

        adjustPointsToCollider();
    }


    void adjustPointsToCollider()
    {
        for (int i = 0; i < mNumElements; i++)
        {
            // With 200 elements and a width of 10, i = 0 gives x = -5 and i = 199 gives x = 4.95,
            // so the line stops one step short of the right edge.
            float x = (float)i / mNumElements * mWidth - mWidth_half;
            float y = mYCoords[i] * mHeight;
            mColliderPoints[i] = Vector2.up * y + Vector2.right * x;
            // Collider points stay local to the object, while renderer points are offset by the
            // object's position.
            mRendererPoints[i].x = x + transform.position.x;
            mRendererPoints[i].y = y + transform.position.y;
        }
        mPolyCollider.points = mColliderPoints;
        mLineRenderer.SetPositions(mRendererPoints);
    }

    private void FixedUpdate()
    {
        // The returned array needs at least mNumElements entries for the loop in
        // adjustPointsToCollider.
        mYCoords = mWaveQueueBehaviour.GetSummedHeightValueArray();
        adjustPointsToCollider();
    }
}
