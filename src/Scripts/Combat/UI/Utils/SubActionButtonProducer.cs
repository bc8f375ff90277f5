/*
 * Produces the buttons for a detailed choice container. Each button is created under the
 * container's transform, moved to first among its siblings and registered through AddButton, so
 * the preview makers only decide what each button shows and does.
 */
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Utils
{
    public class SubActionButtonProducer : IActionButtonProducer
    {
        private DetailedChoiceContainer subChoiceContainer;
        private ICombatTooltipContainer tooltipContainer;

        public SubActionButtonProducer(DetailedChoiceContainer subChoiceContainer, ICombatTooltipContainer tooltipContainer)
        {
            this.subChoiceContainer = subChoiceContainer;
            this.tooltipContainer = tooltipContainer;
        }

        public ActionButton ProduceActionButton(ActionButton btnPrefab, Hotkey buttonHotkey, string label, ICombatTooltipMaker tooltipMaker)
        {
            // Hotkeys go to the container's own input listener, and the tooltip opener pairs the
            // shared tooltip container with this button's tooltip maker.
            ActionButton btn = ActionButtonUtils.MakeButtonFirst(subChoiceContainer.transform, btnPrefab, subChoiceContainer.ActionInputListener, buttonHotkey, label);
            btn.SetTooltipOpener(new CombatTooltipOpener(tooltipContainer, tooltipMaker));
            subChoiceContainer.AddButton(btn);
            return btn;
        }

        public ToggleDamageButton ProduceToggleDmgButton(ToggleDamageButton btnPrefab)
        {
            // The damage toggle gets no label, hotkey or tooltip, only the same placement and
            // registration.
            ToggleDamageButton btn = Object.Instantiate(btnPrefab, subChoiceContainer.transform);
            btn.transform.SetAsFirstSibling();
            subChoiceContainer.AddButton(btn);
            return btn;
        }
    }
}
