/*
 * Supplies a description through a passed localizer and makes a combat tooltip maker.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    public interface IActionType
    {
        string GetLocalizedDescription(ILocalizer localizer);

        ICombatTooltipMaker MakeTooltipMaker();
    }
}
