/*
 * Defines the attack used in combat against a phalanx as an editor-created asset. It makes the
 * action available only in that combat type when a target is set, and builds the attack command
 * from the performer and target. It also builds the button, tooltip and estimate preview, and
 * returns no weighted commands for the AI.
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
            fileName = "VsPhalanxAttackActionType",
            menuName = "Dorvevan/Combat/ActionTypes/VsPhalanx/Attack")
    ]
    public class VsPhalanxAttackActionType : ActionType
    {
        /// <summary>
        /// A localization key, resolved by GetLocalizedHitEstimateTitle.
        /// </summary>
        [SerializeField] string hitEstimateTitle = default;

        [SerializeField] VsPhalanxAttackActionHelper helper = default;
        [SerializeField] TwoChecksActionTooltipData tooltipData = default;

        [SerializeField] AttackMessageContainer attackMessageContainer = default;

        /// <summary>
        /// The button for this attack is bound to this hotkey.
        /// </summary>
        [Space(10)]
        [SerializeField] Hotkey throwHotkey = default;

        public VsPhalanxAttackActionHelper Helper { get => helper; }

        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            // No equipment is checked here, unlike the decoy and push types; a target and the
            // phalanx combat type are enough.
            return actionAim.Target != null
                && contextInfo.CombatType == CombatType.VsPhalanx;
        }

        public IActionCommand MakeCommand(ActionAim actionAim)
        {
            // Not an override, so callers need this concrete type. The command receives the
            // helper, the message container, the performer and the target.
            return new VsPhalanxAttackActionCommand(helper, attackMessageContainer, actionAim.Performer, actionAim.Target);
        }

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            // The description is localized through the global TranslationLocator translator at
            // build time.
            var button = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener,
                throwHotkey, GetLocalizedDescription(Interface.Localization.TranslationLocator.Translator));
            button.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));

            // The preview maker receives this asset and the new button; the wrapper then ties both
            // to the parent.
            var previewMaker = new VsPhalanxAttackPreviewMaker(this, button, estimatePrefab);
            return new ActionUIWrapper(parent, button, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker()
        {
            // Unlike the sibling types, the tooltip maker receives the whole helper rather than
            // selected multipliers.
            return new VsPhalanxAttackActionTooltipMaker(DescriptionLocKey, helper, tooltipData);
        }

        public string GetLocalizedHitEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(hitEstimateTitle);
        }

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            // The AI receives no candidate commands from this type.
            return new WeightedCommand[0];
        }

        protected override void OnValidate()
        {
            // Calling the base keeps the parent class's editor validation running.
            base.OnValidate();
        }
    }
}
