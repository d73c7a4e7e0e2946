// Stand-in for UnityEngine.Gizmos: editor-only debug drawing; there is no editor or renderer, so nothing is drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        /// <summary>Draws nothing: gizmos only show in the editor's scene view.</summary>
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
