/*
 * Plays the sibling AudioSource on every OnCollisionEnter message; Start sets its clip, and takes
 * volume (default 0.5) and mute (MuteSound equal to 1) from saved preferences.
 */
using UnityEngine;


public class PlaySoundOnCollisionBehaviour : MonoBehaviour {

    public AudioClip sound;

    // Use this for initialization
    void Start () {
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = sound;
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVolume", 0.5f);
        GetComponent<AudioSource>().mute = PlayerPrefs.GetInt("MuteSound", 0) == 1;
    }

    void OnCollisionEnter()    {
        GetComponent<AudioSource>().Play();
    }
}
