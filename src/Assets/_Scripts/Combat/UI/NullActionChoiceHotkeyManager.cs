/*
 * Implements the hotkey manager interface with empty methods, so enabling or disabling hotkeys
 * through it has no effect.
 */
namespace Vellezo.Dorvevan.Combat.UI
{
    public class NullActionChoiceHotkeyManager : IActionChoiceHotkeyManager
    {
        public void DisableHotkeys(IActionButtonsContainer actionButtonsContainer)
        {
        }

        public void EnableHotkeys(IActionButtonsContainer actionButtonsContainer)
        {
        }
    }

}
