// Stand-in for UnityEngine.Material: named shader properties and the main texture offset.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Vector2 mainTextureOffset;

        /// <summary>A blank material (a placeholder for a shader asset).</summary>
        public Material(string name)
        {
            this.name = name;
        }

        /// <summary>A copy with the source's name and properties.</summary>
        public Material(Material source)
        {
            name = source.name;
            mainTextureOffset = source.mainTextureOffset;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }
}
