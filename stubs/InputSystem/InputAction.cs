// Stand-in for the Input System's actions (UnityEngine.InputSystem): actions bound to control paths, performed when the host presses a bound key.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public enum InputActionPhase
    {
        Started,
        Performed,
        Canceled
    }

    public class InputAction
    {
        static readonly List<InputAction> enabledActions = new List<InputAction>();
        readonly string binding;

        static InputAction()
        {
            World.ResetDone += () =>
            {
                foreach (var action in enabledActions) action.enabled = false;
                enabledActions.Clear();
            };
        }

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            this.binding = binding;
        }

        public string name { get; }

        public bool enabled { get; private set; }

        public event Action<CallbackContext> started;

        public event Action<CallbackContext> performed;

        public event Action<CallbackContext> canceled;

        public void Enable()
        {
            if (enabled) return;
            enabled = true;
            enabledActions.Add(this);
        }

        public void Disable()
        {
            enabled = false;
            enabledActions.Remove(this);
        }

        /// <summary>A press and release of the control at path: each enabled action bound to it is started, performed and canceled.</summary>
        internal static void Actuate(string path)
        {
            foreach (var action in enabledActions.ToArray())
            {
                if (!string.Equals(action.binding, path, StringComparison.OrdinalIgnoreCase)) continue;
                Callbacks.Invoke(action.started, new CallbackContext(InputActionPhase.Started));
                Callbacks.Invoke(action.performed, new CallbackContext(InputActionPhase.Performed));
                Callbacks.Invoke(action.canceled, new CallbackContext(InputActionPhase.Canceled));
            }
        }

        /// <summary>What an action callback is told.</summary>
        public readonly struct CallbackContext
        {
            internal CallbackContext(InputActionPhase phase)
            {
                this.phase = phase;
            }

            public InputActionPhase phase { get; }

            public bool performed => phase == InputActionPhase.Performed;
        }
    }

    /// <summary>Calls each callback of an input event on its own through World.Guard, as the Input System does.</summary>
    internal static class Callbacks
    {
        internal static void Invoke<T>(Action<T> callbacks, T arg)
        {
            if (callbacks == null) return;
            foreach (Action<T> callback in callbacks.GetInvocationList()) World.Guard(() => callback(arg));
        }
    }
}
