/*
 * Tracks listener activation and removal, which one is current, and whether listening is disabled.
 */
namespace Vellezo.Dorvevan.Interface.UInput {
public interface IInputListenerTracker {
    bool IsListeningDisabled { get; }
    void Activation(IInputListener listener);
    void Removal(IInputListener listener);
    bool IsCurrent(IInputListener listener);
}
}
