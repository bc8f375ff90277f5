/*
 * Keeps exactly one current listener and stacks the previous ones in a history. A newly enabled
 * listener takes over. Removing the current one brings back the last stacked listener, or, with
 * none left, a null listener that ignores input.
 */
using Vellezo.Dorvevan.Management.LevelLoading;

namespace Vellezo.Dorvevan.Interface.UInput {
public class InputListenerTracker : IInputListenerTracker {
    private InputListenerHistory history;
    private IInputListener currentListener;

    private InputDisablingFlaggerOnLoad inputDisablingFlaggerOnLoad;

    public InputListenerTracker(InputDisablingFlaggerOnLoad inputDisablingFlaggerOnLoad) {
        this.inputDisablingFlaggerOnLoad = inputDisablingFlaggerOnLoad;
        history = new InputListenerHistory();
        // The history is empty here, so tracking starts with the null listener.
        currentListener = history.Pop();
        currentListener.ListenForInput();
    }

    public bool IsListeningDisabled {
        get { return inputDisablingFlaggerOnLoad.IsInputDisabled; }
    }

    public void Activation(IInputListener listener) {
        if (IsCurrent(listener))
            return;
        // The replaced listener is stacked before the switch; afterwards the new one is taken out
        // of the history in case it was stacked earlier, so it cannot come back twice.
        history.Push(CurrentListener);
        CurrentListener = listener;
        history.Remove(CurrentListener);
    }

    public void Removal(IInputListener listener) {
        if (IsCurrent(listener)) {
            CurrentListener = history.Pop();
            CurrentListener.ListenForInput();
        } else
            history.Remove(listener);
    }

    public bool IsCurrent(IInputListener listener) {
        return (CurrentListener == listener);
    }

    private IInputListener CurrentListener {
        get { return currentListener; }
        set {
            // The field is assigned before ListenForInput because InputListener refuses to start
            // unless the tracker already reports it as current.
            currentListener.StopListening();
            currentListener = value;
            currentListener.ListenForInput();
        }
    }
}
}
