// Stand-in for UnityEngine.QualitySettings: the settings the game sets, kept.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
