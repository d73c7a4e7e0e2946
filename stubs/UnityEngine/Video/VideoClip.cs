// Stand-in for UnityEngine.Video.VideoClip: a named placeholder video of a length at 30 frames a second.
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; private set; }

        public double frameRate => 30.0;

        public ulong frameCount => (ulong)System.Math.Round(length * frameRate);

        public static VideoClip Create(string name, double lengthSeconds) => new VideoClip { name = name, length = lengthSeconds };
    }
}
