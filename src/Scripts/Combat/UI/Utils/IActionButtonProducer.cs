/*
 * Creates UI buttons from prefabs. Action buttons take a hotkey, a label and a tooltip maker,
 * while toggle damage buttons are made from the prefab alone.
 */
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Combat.UI.Buttons;

namespace Vellezo.Dorvevan.Combat.UI.Utils
{
    public interface IActionButtonProducer
    {
        ActionButton ProduceActionButton(ActionButton btnPrefab, Hotkey buttonHotkey, string label, ICombatTooltipMaker tooltipMaker);
        ToggleDamageButton ProduceToggleDmgButton(ToggleDamageButton btnPrefab);
    }
}
