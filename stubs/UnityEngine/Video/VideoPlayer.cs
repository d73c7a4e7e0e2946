// Stand-in for UnityEngine.Video.VideoPlayer: plays its clip in unscaled time, counting frames; the last frame stays when it ends.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        [System.NonSerialized] double seconds;

        public VideoClip clip;

        public bool playOnAwake = true;

        [field: System.NonSerialized]
        public bool isPlaying { get; private set; }

        /// <summary>The frame shown: -1 before the clip first plays.</summary>
        [field: System.NonSerialized]
        public long frame { get; private set; } = -1;

        /// <summary>Starts the clip from its beginning.</summary>
        public void Play()
        {
            if (clip == null || isPlaying) return;
            seconds = 0;
            frame = 0;
            isPlaying = true;
        }

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        void OnDisable() => isPlaying = false;

        void Update()
        {
            if (!isPlaying) return;
            seconds += Time.unscaledDeltaTime;
            long last = System.Math.Max((long)clip.frameCount - 1, 0);
            frame = System.Math.Min((long)(seconds * clip.frameRate), last);
            if (seconds >= clip.length) isPlaying = false;
        }
    }
}
