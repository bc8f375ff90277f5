/*
 * Static access point to the one tracker; Tracker is null until ProvideTracker runs, and that must
 * happen before any InputListener is enabled.
 */
using Vellezo.Dorvevan.Interface;

namespace Vellezo.Dorvevan.Interface.UInput {
public class InputListenerTrackerLocator {
    private static IInputListenerTracker currentTracker;

    public static IInputListenerTracker Tracker {
        get { return currentTracker; }
    }

    public static void ProvideTracker(IInputListenerTracker tracker) {
        currentTracker = tracker;
    }
}
}
