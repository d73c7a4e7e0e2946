// Stand-in for UnityEngine.EventSystems.UIBehaviour: the base of the UI components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        /// <summary>Enabled and on an active object, as a UI element that takes part.</summary>
        public virtual bool IsActive() => enabled && gameObject.activeInHierarchy;
    }
}
