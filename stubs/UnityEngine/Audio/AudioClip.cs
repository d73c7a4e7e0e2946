// Stand-in for UnityEngine.AudioClip: a named silent clip of a length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds: samples over frequency.</summary>
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
    }
}
