// Stand-in for UnityEngine.AudioSource: what plays and until when, in unscaled time (nothing is heard).
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        // What is playing is not serialized: a clone starts silent.
        [System.NonSerialized] float playEnd = float.NegativeInfinity;
        [System.NonSerialized] bool looping;

        public AudioClip clip;

        public float volume = 1f;

        public float pitch = 1f;

        public bool loop;

        public bool mute;

        public bool playOnAwake = true;

        public AudioMixerGroup outputAudioMixerGroup;

        /// <summary>The clip last started by Play or PlayOneShot, for reports.</summary>
        [field: System.NonSerialized]
        public AudioClip lastPlayed { get; private set; }

        /// <summary>A clip or one-shot is sounding: a looping Play until Stop, otherwise until its length has passed.</summary>
        public bool isPlaying => looping || Time.unscaledTime < playEnd;

        public void Play()
        {
            if (clip == null || !isActiveAndEnabled) return;
            lastPlayed = clip;
            looping = loop;
            playEnd = Mathf.Max(playEnd, Time.unscaledTime + Length(clip));
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip == null || !isActiveAndEnabled) return;
            lastPlayed = clip;
            playEnd = Mathf.Max(playEnd, Time.unscaledTime + Length(clip));
        }

        public void Stop()
        {
            looping = false;
            playEnd = float.NegativeInfinity;
        }

        float Length(AudioClip c) => c.length / Mathf.Max(Mathf.Abs(pitch), 0.01f);

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        void OnDisable() => Stop();
    }
}
