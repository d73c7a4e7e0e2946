/*
 * Plays a named clip through AudioManager when the object starts, unless the player has turned
 * sound or music off (stored value 1). Sounds, but not music, play again on every later enable.
 * Play passes the oneShot flag and whether the clip is music on to AudioManager.
 */
using UnityEngine;

public class PlayAAudioClip : MonoBehaviour
{
    [SerializeField] private string soundName;
   [Header("~~~~~~If its not Music~~~~~~")] [SerializeField] private bool isSoundNotMusic;
    [SerializeField] private bool oneShot;
    private bool started;

    private void Start()
    {
        // Set before the settings check, so later enables can replay a sound even if Start played
        // nothing.
        started = true;
        if (isSoundNotMusic)
        {
            if(PlayerPrefs.GetInt("Sound") == 1) return;
            Play();
            return;
        }
        if(PlayerPrefs.GetInt("Music") == 1) return;
        Play();
    }

    /// <summary>
    /// Sounds replay on every later enable; the first one is left to Start, and music plays only
    /// from Start.
    /// </summary>
    private void OnEnable()
    {
        if(!isSoundNotMusic || !started) return;
        if(PlayerPrefs.GetInt("Sound") == 1) return;
        Play();
    }

    public void StopSong()
    {
        // Only music is stopped here; sounds are left to AudioManager.
        if(!isSoundNotMusic)
            AudioManager.current.Stop(soundName);
    }
    
    public void Play()
    {
        // Without an AudioManager in the scene, nothing plays.
        if(AudioManager.current == null) return;
        if (isSoundNotMusic)
        {
            if (oneShot)
            {
                AudioManager.current.Play(soundName, this, true, false);
            }
            else
            {
                AudioManager.current.Play(soundName, this, false, false);
            }

            return;
        }
        if (oneShot)
        {
            AudioManager.current.Play(soundName, this, true, true);
        }
        else
        {
            AudioManager.current.Play(soundName, this, false, true);
        }
    }
}
