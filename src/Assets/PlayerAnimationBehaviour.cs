/*
 * Moves a hand object to a given point and turns a head object toward a target about the z axis.
 */
using UnityEngine;

public class PlayerAnimationBehaviour : MonoBehaviour
{
    public GameObject mHand;
    public GameObject mHead;

    public float mAngleMultiplicator = 1.0f;

    public float mAngleDifference = 0;

    internal void SetHandPos(Vector3 posHandA)
    {
        mHand.transform.position = posHandA;
    }

    internal void SetLookAtPos(Vector3 position)
    {
        Vector3 direction = position - mHead.transform.position;
        // Atan2(x, y) measures from +y, so a target straight to the right gives 90 degrees before
        // scaling and offset.
        float angle = Mathf.Atan2(direction.x, direction.y) * Mathf.Rad2Deg * mAngleMultiplicator + mAngleDifference;
        mHead.transform.localRotation = Quaternion.Euler(0, 0, angle);
    }
}
