/*
 * Settings panel toggles for music and sound, stored in PlayerPrefs, where 1 means off and 0 means
 * on. Awake hides the check mark of each setting that is off. The button handlers read the check
 * mark to decide which way to toggle, and each enable or disable method writes the pref, updates
 * the check mark, and then starts or stops the music or asks the AudioManager to re-check sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SettingPannel : MonoBehaviour
{
    private readonly string musicPrefKey = "Music";
    private readonly string soundPrefKey = "Sound";

    PlayAAudioClip musicScript;

    [SerializeField] private Image musicCheck;
    AudioManager audioManager;

    [SerializeField] private Image soundCheck;

    private void Awake()
    {
        musicScript = FindObjectOfType<PlayAAudioClip>();
            
        audioManager = FindObjectOfType<AudioManager>();

        // GetInt returns 0 for a missing key, so on a first run both settings show as on.
        if (PlayerPrefs.GetInt(musicPrefKey) == 1)
        {
            musicCheck.enabled = false;
        }

        if (PlayerPrefs.GetInt(soundPrefKey) == 1)
        {
            soundCheck.enabled = false;
        }
    }

    public void OpenWebAdress(string URL)
    {
        Application.OpenURL(URL);
    }

    #region Music
    public void ______MusicButton()
    {
        // The check mark's enabled state is the on/off state itself, so it must stay in step with
        // the pref.
        if (musicCheck.enabled)
        {
            DisableMusic();
        }
        else
        {
            EnableMusic();
        }
    }

    public void ______SoundButton()
    {
        if (soundCheck.enabled)
        {
            DisableSound();
        }
        else
        {
            EnableSound();
        }
    }

    public void EnableMusic()
    {
        PlayerPrefs.SetInt(musicPrefKey, 0);
        musicScript.Play();
        musicCheck.enabled = true;
    }

    public void DisableMusic()
    {
        musicScript.StopSong();
        PlayerPrefs.SetInt(musicPrefKey, 1);
        musicCheck.enabled = false;
    }

    public void EnableSound()
    {
        PlayerPrefs.SetInt(soundPrefKey, 0);
        soundCheck.enabled = true;
        // Called after the pref is written, so the AudioManager sees the new value when it checks.
        audioManager.CheckIfSoundIsOff();
    }

    public void DisableSound()
    {
        PlayerPrefs.SetInt(soundPrefKey, 1);
        soundCheck.enabled = false;
        audioManager.CheckIfSoundIsOff();
    }
    #endregion
}
