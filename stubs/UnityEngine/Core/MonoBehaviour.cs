// Stand-in for UnityEngine.MonoBehaviour: the game's scripts, with coroutines and Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of the game's scripts: coroutines, Invoke by name and print.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> routines;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => World.StartRoutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        /// <summary>Starts the named method (any access, base classes too) as a coroutine.</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = World.FindMethod(GetType(), methodName);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return World.StartRoutine(this, routine, methodName);
        }

        /// <summary>Stops every coroutine of this behaviour started by that method name.</summary>
        public void StopCoroutine(string methodName)
        {
            if (routines == null) return;
            foreach (var co in routines.ToArray())
            {
                if (co.methodName == methodName) World.EndRoutine(co);
            }
        }

        public void StopAllCoroutines()
        {
            if (routines == null) return;
            foreach (var co in routines.ToArray()) World.EndRoutine(co);
        }

        /// <summary>Calls the named method after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => World.AddInvoke(this, methodName, time, -1f);

        /// <summary>Calls the named method after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) => World.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke() => World.CancelInvokes(this);
    }
}
