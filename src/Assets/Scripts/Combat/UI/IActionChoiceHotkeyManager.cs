/*
 * Turns the hotkeys of a container's action buttons on and off.
 */
namespace Vellezo.Dorvevan.Combat.UI
{
    public interface IActionChoiceHotkeyManager
    {
        void EnableHotkeys(IActionButtonsContainer actionButtonsContainer);
        void DisableHotkeys(IActionButtonsContainer actionButtonsContainer);
    }
}
