/*
 * Binds one Slider or Toggle to a PlayerPrefs key chosen by the GameObject's name. Start writes a
 * default for any missing key and loads the stored value into the widget, and the public handlers
 * write changes back. Volume keys hold floats, while the mute, stamina and versus-obstacle keys
 * hold 0 or 1. VsObstacleOn is the key that ObstacleActiveBoxBehaviour reads in versus mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsBehaviour : MonoBehaviour
{
    public Slider mSlider;
    Toggle mToggle;
    bool mToggleStatus;

    // Use this for initialization
    void Start()
    {
        // The same script serves sliders and toggles, so either lookup may return null and each
        // branch checks for it.
        mSlider = GetComponent<Slider>();
        if (mSlider != null)
        {
            if (mSlider.name == "MusicVolumeSlider")
            {
                // A missing volume key is saved as 0.5, so the key exists from then on.
                if (!PlayerPrefs.HasKey("MusicVolume"))
                    PlayerPrefs.SetFloat("MusicVolume", 0.5f);
                mSlider.value = PlayerPrefs.GetFloat("MusicVolume", 0.5f);
            }
            if (mSlider.name == "SoundVolumeSlider")
            {
                if (!PlayerPrefs.HasKey("SoundVolume"))
                    PlayerPrefs.SetFloat("SoundVolume", 0.5f);
                mSlider.value = PlayerPrefs.GetFloat("SoundVolume", 0.5f);
            }
        }

        mToggle = GetComponent<Toggle>();
        if (mToggle != null)
        {
            if (mToggle.name == "MuteSoundToggle")
            {
                if (!PlayerPrefs.HasKey("MuteSound"))
                    PlayerPrefs.SetInt("MuteSound", 0);

                mToggleStatus = PlayerPrefs.GetInt("MuteSound", 0) == 1;
                // Only a stored 1 changes the widget by setting isOn to true, while a stored 0
                // leaves isOn as set in the scene.
                if (mToggleStatus)
                {
                    mToggle.isOn = mToggleStatus;
                    PlayerPrefs.SetInt("MuteSound", 1);
                    mToggleStatus = true;
                }
            }


            if (mToggle.name == "MuteMusicToggle")
            {
                if (!PlayerPrefs.HasKey("MuteMusic"))
                    PlayerPrefs.SetInt("MuteMusic", 0);

                mToggleStatus = PlayerPrefs.GetInt("MuteMusic", 0) == 1;
                if (mToggleStatus)
                {
                    mToggle.isOn = mToggleStatus;
                    PlayerPrefs.SetInt("MuteMusic", 1);
                    mToggleStatus = true;
                }
            }

            if (mToggle.name == "StaminaToggle")
            {
                // Stamina and versus obstacles default to on (1), unlike the mute keys, which
                // default to off (0).
                if (!PlayerPrefs.HasKey("StaminaOn"))
                    PlayerPrefs.SetInt("StaminaOn", 1);

                mToggleStatus = PlayerPrefs.GetInt("StaminaOn", 1) == 1;
                if (mToggleStatus)
                {
                    mToggle.isOn = mToggleStatus;
                    PlayerPrefs.SetInt("StaminaOn", 1);
                    mToggleStatus = true;
                }
            }

            if (mToggle.name == "VsObstaclesToggle")
            {
                if (!PlayerPrefs.HasKey("VsObstacleOn"))
                    PlayerPrefs.SetInt("VsObstacleOn", 1);

                mToggleStatus = PlayerPrefs.GetInt("VsObstacleOn", 1) == 1;
                if (mToggleStatus)
                {
                    mToggle.isOn = mToggleStatus;
                    PlayerPrefs.SetInt("VsObstacleOn", 1);
                    mToggleStatus = true;
                }
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void MuteSound(bool toggle)
    {
        Debug.Log("Sound");
        Debug.Log(mToggle.name);
        Debug.Log(PlayerPrefs.GetInt("MuteSound", 0));
        // The bool argument is not read, and the handler flips the stored value instead: a stored
        // 0 becomes 1 and a 1 becomes 0. The key stays in step with the toggle only if the handler
        // runs once per change.
        mToggleStatus = PlayerPrefs.GetInt("MuteSound", 0) != 1;
        PlayerPrefs.SetInt("MuteSound", (mToggleStatus) ? 1 : 0);
    }
    public void MuteMusic(bool toggle)
    {
        Debug.Log("Music");
        Debug.Log(mToggle.name);
        Debug.Log(PlayerPrefs.GetInt("MuteMusic", 0));
        mToggleStatus = PlayerPrefs.GetInt("MuteMusic", 0) != 1;
        PlayerPrefs.SetInt("MuteMusic", (mToggleStatus) ? 1 : 0);
    }
    public void VsObstacleOn(bool toggle)
    {
        Debug.Log("Obstacle");
        Debug.Log(mToggle.name);
        Debug.Log(PlayerPrefs.GetInt("VsObstacleOn", 0));
        mToggleStatus = PlayerPrefs.GetInt("VsObstacleOn", 0) != 1;
        PlayerPrefs.SetInt("VsObstacleOn", (mToggleStatus) ? 1 : 0);
    }

    public void StaminaOn(bool toggle)
    {
        Debug.Log("Stamina");
        Debug.Log(mToggle.name);
        Debug.Log(PlayerPrefs.GetInt("StaminaOn", 0));
        mToggleStatus = PlayerPrefs.GetInt("StaminaOn", 0) != 1;
        PlayerPrefs.SetInt("StaminaOn", (mToggleStatus) ? 1 : 0);
    }
    public void MusicVolume(float volume)
    {
        // Stores the slider's current value rather than the volume argument.
        PlayerPrefs.SetFloat("MusicVolume", mSlider.value);
    }
    public void SoundVolume(float volume)
    {
        PlayerPrefs.SetFloat("SoundVolume", mSlider.value);
    }
}
