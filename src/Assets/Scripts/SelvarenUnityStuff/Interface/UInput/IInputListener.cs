using UnityEngine;
using Vellezo.Dorvevan.Interface.UInput.Triggers;

namespace Vellezo.Dorvevan.Interface.UInput {
public interface IInputListener {
    void ListenForInput();
    void StopListening();
    void RegisterKey(IKeyTrigger keyTrigger, KeyCode keyCode);
}
}
