// Stand-in for UnityEngine.ScriptableObject: data assets the host creates; they take no part in the frame loop.
namespace UnityEngine
{
    /// <summary>
    /// A data asset; CreateInstance gives it defaults as Unity's serializer would and runs Awake and OnEnable.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var asset = (T)System.Activator.CreateInstance(typeof(T), true);
            World.FillNulls(asset, 0);
            World.Call(asset, World.FindMethod(typeof(T), "Awake"), null);
            World.Call(asset, World.FindMethod(typeof(T), "OnEnable"), null);
            return asset;
        }
    }
}
