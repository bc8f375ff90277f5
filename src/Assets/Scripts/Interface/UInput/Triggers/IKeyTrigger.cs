/*
 * Declares a single parameterless action run when a key trigger fires.
 */
namespace Vellezo.Dorvevan.Interface.UInput.Triggers {
public interface IKeyTrigger {
    void Trigger();
}
}
