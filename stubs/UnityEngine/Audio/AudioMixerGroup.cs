// Stand-in for UnityEngine.Audio.AudioMixerGroup: a named output an AudioSource is routed to.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        public AudioMixerGroup(string name)
        {
            this.name = name;
        }
    }
}
