/*
 * Contract for anything that can list the action buttons it holds.
 */
using Vellezo.Dorvevan.Combat.UI.Buttons;

namespace Vellezo.Dorvevan.Combat.UI
{
    public interface IActionButtonsContainer
    {
        ActionButton[] GetContainedActionButtons();
    }
}
