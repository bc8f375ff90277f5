/*
 * Turns hotkeys on or off for every action button found in the container at the moment of the
 * call, so buttons added after a Show get hotkeys only at the next Show.
 */
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Interface.UInput;

namespace Vellezo.Dorvevan.Combat.UI
{
    public class ActionChoiceHotkeyManager : IActionChoiceHotkeyManager
    {
        public void EnableHotkeys(IActionButtonsContainer actionButtonsContainer)
        {
            // Buttons are fetched fresh on each call rather than cached.
            ActionButton[] actionButtons = actionButtonsContainer.GetContainedActionButtons();
            foreach (ActionButton actionButton in actionButtons)
            {
                actionButton.EnableHotkey();
            }
        }

        public void DisableHotkeys(IActionButtonsContainer actionButtonsContainer)
        {
            ActionButton[] actionButtons = actionButtonsContainer.GetContainedActionButtons();
            foreach (ActionButton actionButton in actionButtons)
            {
                actionButton.DisableHotkey();
            }
        }
    }
}
