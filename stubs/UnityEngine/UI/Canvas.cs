// Stand-in for UnityEngine.Canvas: the root of a UI tree, with its sorting order (nothing is drawn).
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}
