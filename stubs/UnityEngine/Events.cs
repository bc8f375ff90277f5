// Stand-in for the Unity engine: UnityEngine.Events (UnityAction, UnityEvent; only what the game calls).
// Invoke calls the listeners added at run time, in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        private protected readonly List<Delegate> listeners = new List<Delegate>();

        private protected void Add(Delegate call) => listeners.Add(call);

        /// <summary>
        /// Only the most recently added matching delegate is removed, so a listener added twice is
        /// still called once; Unity's RemoveListener drops every matching call.
        /// </summary>
        private protected void Remove(Delegate call)
        {
            int index = listeners.LastIndexOf(call);
            if (index >= 0)
                listeners.RemoveAt(index);
        }

        public void RemoveAllListeners() => listeners.Clear();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);

        public void RemoveListener(UnityAction call) => Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);

        public void RemoveListener(UnityAction<T0> call) => Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}
