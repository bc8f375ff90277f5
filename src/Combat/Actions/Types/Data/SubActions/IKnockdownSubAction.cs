/*
 * Contract for a knockdown sub-action: its description and localized description, helper,
 * resistable message set, hotkey, and a tooltip maker built from the main action's description
 * localization key.
 */
using Vellezo.Dorvevan.Combat.Actions.Helpers.Sub;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Manual.Tooltips;

namespace Vellezo.Dorvevan.Combat.Actions.Types.SubActions
{
    public interface IKnockdownSubAction
    {
        string Description { get; }
        IKnockdownSubActionHelper Helper { get; }
        IResistableActionMessageContainer MessageContainer { get; }
        Hotkey SubActionHotkey { get; }

        string GetLocalizedDescription(ILocalizer localizer);
        ICombatTooltipMaker MakeTooltipMaker(string mainActionDescrLocKey);
    }
}
