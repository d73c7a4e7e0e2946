// Stand-in for UnityEngine.Animator: the state last played and its normalized time (every clip one second, no events).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(float normalizedTime)
        {
            this.normalizedTime = normalizedTime;
        }

        /// <summary>Loops played so far: the integer part counts whole loops.</summary>
        public float normalizedTime { get; }
    }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        // The playing state is not serialized: a clone starts afresh.
        [System.NonSerialized] int state;
        [System.NonSerialized] float seconds;
        [System.NonSerialized] bool played;

        public float speed = 1f;

        /// <summary>The name of the state last played, or null before any Play.</summary>
        public string stateName => names.TryGetValue(state, out var name) ? name : null;

        /// <summary>A stable hash of a state name (FNV-1a); the name is remembered for reports.</summary>
        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (char ch in name) hash = (hash ^ ch) * 16777619;
            names[(int)hash] = name;
            return (int)hash;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) =>
            Play(StringToHash(stateName), layer, normalizedTime);

        /// <summary>Switches to a state from its start; playing the current state again goes on unless a time is given.</summary>
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            if (float.IsNegativeInfinity(normalizedTime))
            {
                if (played && stateNameHash == state) return;
                normalizedTime = 0f;
            }
            played = true;
            state = stateNameHash;
            seconds = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(seconds);

        void Update()
        {
            seconds += Time.deltaTime * speed;
        }

        // A deactivated animator goes back to its default state: the next Play starts afresh (pooled enemies).
        void OnDisable() => played = false;
    }
}
