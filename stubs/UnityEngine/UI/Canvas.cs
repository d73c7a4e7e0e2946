// Stand-in for UnityEngine.Canvas: the root component of a UI tree (nothing is drawn, so it keeps no state).
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
