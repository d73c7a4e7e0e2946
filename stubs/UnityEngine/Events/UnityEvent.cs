// Stand-in for UnityEngine.Events.UnityEvent / UnityAction: listeners kept in order, each called through World.Guard.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            if (call != null) listeners.Add(call);
        }

        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        /// <summary>Calls every listener in order; one that throws is logged and the rest still run.</summary>
        public void Invoke()
        {
            foreach (var listener in listeners.ToArray()) World.Guard(() => listener());
        }
    }
}
