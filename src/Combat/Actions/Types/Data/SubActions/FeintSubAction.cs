/*
 * Editor-created asset describing the feint sub-action. It holds a localization key, a helper
 * carrying the feint's numbers, a message container, tooltip data and a hotkey, and exposes them
 * through interface-typed properties. It localizes its own description and builds a tooltip maker
 * that pairs the main action's key with its own.
 */
using UnityEngine;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Sub;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Interface.UInput;

namespace Vellezo.Dorvevan.Combat.Actions.Types.SubActions
{
    [CreateAssetMenu(
                 fileName = "FeintSubAction",
                 menuName = "Dorvevan/Combat/ActionTypes/Sub/Feints")
    ]
    public class FeintSubAction : ScriptableObject, IFeintSubAction
    {
        /// <summary>
        /// description stores a localization key, not display text.
        /// </summary>
        [SerializeField] string description = default;
        [SerializeField] FeintSubActionHelper helper = default;
        [SerializeField] ResistableActionMessageContainer feintMessageContainer = default;

        [SerializeField] TwoChecksActionTooltipData tooltipData = default;

        [SerializeField] Hotkey subActionHotkey = default;

        public string Description { get => description; }

        public IFeintSubActionHelper Helper { get => helper; }

        public IResistableActionMessageContainer MessageContainer { get => feintMessageContainer; }

        public Hotkey SubActionHotkey { get => subActionHotkey; }

        public string GetLocalizedDescription(ILocalizer localizer)
        {
            // The caller supplies the localizer, so this asset holds no translation state of its
            // own.
            return localizer.LocalizeKey(description);
        }

        public ICombatTooltipMaker MakeTooltipMaker(string mainActionDescrLocKey)
        {
            // Passes raw keys rather than localized text, along with the helper's stance-loss
            // multiplier, so helper must be assigned before this is called.
            return new FeintSubActionTooltipMaker(
                    mainActionDescrLocKey,
                    Description,
                    helper.StanceLossMultiplier,
                    tooltipData
             );
        }

        private void OnValidate()
        {
        }
    }
}
