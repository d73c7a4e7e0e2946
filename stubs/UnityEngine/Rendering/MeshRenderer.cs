// Stand-in for UnityEngine.MeshRenderer: a renderer whose material is its state (the mesh is not modelled).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
