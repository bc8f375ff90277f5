/*
 * Stack of the listeners that were current before, which the tracker falls back on when the
 * current one goes away.
 */
using Vellezo.Dorvevan.Interface;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Interface.UInput {
public class InputListenerHistory {
    private List<IInputListener> listeners;
    private IInputListener defaultListener;

    public InputListenerHistory() {
        listeners = new List<IInputListener>();
        defaultListener = new NullInputListener();
    }

    public void Push(IInputListener listener) {
        listeners.Add(listener);
    }

    /// <summary>
    /// Returns and removes the most recent entry; an empty history yields the one shared
    /// NullInputListener, so callers never get null.
    /// </summary>
    public IInputListener Pop() {
        if (listeners.Count > 0)
            return ReturnElementAt(listeners.Count - 1);
        return defaultListener;
    }

    /// <summary>
    /// Drops only the first matching entry, if there is one.
    /// </summary>
    public void Remove(IInputListener listener) {
        listeners.Remove(listener);
    }

    private IInputListener ReturnElementAt(int index) {
        IInputListener listener = listeners[index];
        listeners.RemoveAt(index);
        return listener;
    }
}
}
