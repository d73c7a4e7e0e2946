// Stand-in for UnityEngine.Rendering.SortingGroup: the sorting layer and order of a group of renderers.
namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder;

        public string sortingLayerName = "Default";
    }
}
