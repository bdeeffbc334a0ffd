using UnityEngine;


public class PlaySoundOnCollisionBehaviour : MonoBehaviour {

    public AudioClip sound;

    // Use this for initialization
    void Start () {
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = sound;
    }

    void OnCollisionEnter()    {
        GetComponent<AudioSource>().Play();
    }
}
