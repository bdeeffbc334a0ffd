/*
 * Each frame this feeds both ends of the wave queue with sine and cosine signals, so the blanket
 * moves with no player input.
 */
using UnityEngine;

public class DemoBlanketBehaviour : MonoBehaviour
{

    private WaveQueueBehaviour mWaveQueue;
    // Use this for initialization
    void Start ()
    {
        mWaveQueue = GetComponent<WaveQueueBehaviour>();
    }

    // Update is called once per frame
    void Update ()
    {
        // Each magnitude stays between 1 and 2, because the sine is mapped from -1..1 to 0..1 and
        // then 1 is added.
        float magnitude1 = 1.0f + (Mathf.Sin(Time.fixedTime) * 0.5f + 0.5f);
        float magnitude2 = 1.0f + (Mathf.Cos(Time.fixedTime) * 0.5f + 0.5f);
        mWaveQueue.PushHeightValuePlayerA(Mathf.Sin(Time.fixedTime*4) * magnitude1);
        mWaveQueue.PushHeightValuePlayerB(Mathf.Cos(Time.fixedTime*3) * magnitude2);
	}
}
