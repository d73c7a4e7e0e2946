using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Persistent singleton that plays the named sounds; a PlayerPrefs value of 1 for "Music" or
/// "Sound" switches that channel off.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager current;

    [SerializeField] Sound[] sounds;
    [SerializeField] AudioMixerGroup audioMixerGroup;

    // Music is only known by being played as music (PlayAAudioClip); every other sound is an
    // effect, so its source follows the "Sound" pref.
    List<string> musicNames = new List<string>();

    void Awake()
    {
        // A copy arriving with a later scene destroys itself, so the first one keeps playing.
        if (current != null)
        {
            Destroy(gameObject);
            return;
        }

        current = this;

        DontDestroyOnLoad(gameObject);

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
            s.source.playOnAwake = s.playOnAwake;
            if (s.addToAudioMixerGroup)
            {
                s.source.outputAudioMixerGroup = audioMixerGroup;
            }
            if (s.playOnAwake && PlayerPrefs.GetInt("Sound") != 1)
            {
                s.source.Play();
            }
        }
    }

    public void Play(string name, MonoBehaviour caller = null, bool oneShot = false, bool isMusic = false)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + " not found, played by " + (caller != null ? caller.GetType().Name + " on " + caller.name : "unknown caller"));
            return;
        }

        if (isMusic)
        {
            if (PlayerPrefs.GetInt("Music") == 1) return;
            if (!musicNames.Contains(name))
            {
                musicNames.Add(name);
            }
            s.source.mute = false;
        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            return;
        }

        if (oneShot)
        {
            s.source.PlayOneShot(s.clip);
        }
        else
        {
            s.source.Play();
        }
    }

    public void Stop(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + " not found to stop");
            return;
        }
        s.source.Stop();
    }

    /// <summary>
    /// Re-reads the "Sound" pref and mutes or unmutes every sound-effect source.
    /// </summary>
    public void CheckIfSoundIsOff()
    {
        bool soundOff = PlayerPrefs.GetInt("Sound") == 1;
        foreach (Sound s in sounds)
        {
            if (!musicNames.Contains(s.name))
            {
                s.source.mute = soundOff;
            }
        }
    }
}
