/*
 * Serializable settings for one named sound: clip, volume from 0 to 1, pitch from 0.1 to 3,
 * looping, play-on-awake and mixer routing, plus a runtime AudioSource hidden from the inspector.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{

    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume = 1;
    [Range(.1f, 3f)]
    public float pitch = 1;

    [HideInInspector]
    public AudioSource source;

    public bool loop;
    public bool playOnAwake;

    public bool addToAudioMixerGroup = true;
}
