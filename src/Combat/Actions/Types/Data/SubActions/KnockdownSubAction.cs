/*
 * Editor-created asset describing the knockdown sub-action. It holds a localization key, a helper
 * with the knockdown's numbers, a message container, tooltip data and a hotkey, and exposes them
 * through interface-typed properties. It localizes its description on request and builds a tooltip
 * maker that pairs the main action's key with its own.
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
                 fileName = "KnockdownSubAction",
                 menuName = "Dorvevan/Combat/ActionTypes/Sub/Knockdowns")
    ]
    public class KnockdownSubAction : ScriptableObject, IKnockdownSubAction
    {
        /// <summary>
        /// description stores a localization key, not display text.
        /// </summary>
        [SerializeField] string description = default;
        [SerializeField] KnockdownSubActionHelper helper = default;
        [SerializeField] ResistableActionMessageContainer knockdownMessageContainer = default;

        [SerializeField] TwoChecksActionTooltipData tooltipData = default;

        [SerializeField] Hotkey subActionHotkey = default;

        public string Description { get => description; }

        public IKnockdownSubActionHelper Helper { get => helper; }

        public IResistableActionMessageContainer MessageContainer { get => knockdownMessageContainer; }

        public Hotkey SubActionHotkey { get => subActionHotkey; }

        public string GetLocalizedDescription(ILocalizer localizer)
        {
            // The caller supplies the localizer, so this asset keeps no translation state of its
            // own.
            return localizer.LocalizeKey(description);
        }

        public ICombatTooltipMaker MakeTooltipMaker(string mainActionDescrLocKey)
        {
            // Passes raw keys together with the helper's victim stance-loss multiplier, so helper
            // must be assigned before a tooltip is built.
            return new KnockdownSubActionTooltipMaker(
                mainActionDescrLocKey,
                Description,
                helper.VictimStanceLossMultiplier,
                tooltipData
                );
        }

        private void OnValidate()
        {
        }
    }
}
