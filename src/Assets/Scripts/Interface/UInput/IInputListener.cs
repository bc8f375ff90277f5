/*
 * Declares starting and stopping input listening for one listener.
 */
namespace Vellezo.Dorvevan.Interface.UInput {
public interface IInputListener {
    void ListenForInput();
    void StopListening();
}
}
