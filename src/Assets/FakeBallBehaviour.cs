/*
 * Shows one of mSprites, picked at random when the object starts.
 */
using UnityEngine;

public class FakeBallBehaviour : MonoBehaviour
{
    internal int mDirection = 1;
    public Sprite[] mSprites;
    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes its maximum, so the index stays inside the array.
        GetComponent<SpriteRenderer>().sprite = mSprites[Random.Range(0, mSprites.Length)];
    }

    private void FixedUpdate()
    {

    }
}
