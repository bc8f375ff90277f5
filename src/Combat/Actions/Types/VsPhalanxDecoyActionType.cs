/*
 * Defines the decoy action used against a phalanx as an editor-created asset. It is available only
 * with a target, in phalanx combat, and when the helper accepts the performer's inventory. It
 * builds the decoy command, the button with its tooltip and estimate preview, and two localized
 * estimate titles, while giving the AI no weighted commands.
 */
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Utils;
using Vellezo.Dorvevan.Combat.UI.Wrappers;
using Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers;
using Vellezo.Dorvevan.Interface.UInput;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    [CreateAssetMenu(
            fileName = "VsPhalanxDecoyActionType",
            menuName = "Dorvevan/Combat/ActionTypes/VsPhalanx/Decoy")
    ]
    public class VsPhalanxDecoyActionType : ActionType
    {
        /// <summary>
        /// Both titles are localization keys, resolved by the GetLocalized methods below.
        /// </summary>
        [SerializeField] string hitEstimateTitle = default;
        [SerializeField] string checkEstimateTitle = default;

        [SerializeField] VsPhalanxDecoyActionHelper helper = default;
        [SerializeField] ResistableActionMessageContainer messageContainer = default;
        [SerializeField] TwoChecksActionTooltipData tooltipData = default;

        [Space(10)]
        [SerializeField] Hotkey decoyHotkey = default;

        public VsPhalanxDecoyActionHelper Helper { get => helper; }

        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            // && evaluates left to right and stops at the first false condition, so the inventory
            // check runs only when a target exists and the combat type matches.
            return actionAim.Target != null
                && contextInfo.CombatType == CombatType.VsPhalanx
                && helper.IsActionAvailableByEq(actionAim.Performer.Inventory);
        }

        public IActionCommand MakeCommand(ActionAim actionAim)
        {
            // Not an override, so callers need this concrete type. The command receives the
            // helper, the message container, the performer and the target.
            return new VsPhalanxDecoyActionCommand(helper, messageContainer, actionAim.Performer, actionAim.Target);
        }

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            // The description is localized through the global TranslationLocator translator at
            // build time, not through a passed-in localizer.
            var button = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener,
                decoyHotkey, GetLocalizedDescription(Interface.Localization.TranslationLocator.Translator));
            button.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));

            // The preview maker receives this asset and the new button; the wrapper then ties both
            // to the parent.
            var previewMaker = new VsPhalanxDecoyPreviewMaker(this, button, estimatePrefab);
            return new ActionUIWrapper(parent, button, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker()
        {
            // Passes the raw description key and the helper's stance-loss multiplier, so helper
            // must be assigned before a tooltip is built.
            return new VsPhalanxDecoyActionTooltipMaker(
                DescriptionLocKey,
                helper.StanceLossMultiplier,
                tooltipData
                );
        }

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            // The empty array means the AI gets no candidate decoy commands from this type.
            return new WeightedCommand[0];
        }

        public string GetLocalizedHitEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(hitEstimateTitle);
        }

        public string GetLocalizedCheckEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(checkEstimateTitle);
        }

        protected override void OnValidate()
        {
            // Calling the base keeps the parent class's editor validation running for this asset.
            base.OnValidate();
        }
    }
}
