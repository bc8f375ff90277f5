/*
 * Adds one button for each knockdown sub-action to the detailed choice container, and each button
 * carries a hit chance and an opposed check chance for the current performer and target. Tooltips
 * are built from the sub-action with the knockdown's description key, and each command pairs the
 * shared aim with its sub-action.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Combat.UI.Utils;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers
{
    public class KnockdownPreviewMaker : IPreviewMaker
    {
        private KnockdownActionType actionType;
        private KnockdownActionHelper helper;
        private IActionButtonProducer subActionButtonProducer;
        private ActionEstimate estimatePrefab;
        private ActionButton btnPrefab;

        public KnockdownPreviewMaker(KnockdownActionType actionType, ActionButton btnPrefab, ActionEstimate estimatePrefab, IActionButtonProducer subActionButtonProducer)
        {
            this.actionType = actionType;
            this.btnPrefab = btnPrefab;
            this.estimatePrefab = estimatePrefab;
            this.subActionButtonProducer = subActionButtonProducer;
            helper = actionType.Helper;
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // Each produced button moves to first sibling, so the buttons appear in reverse order
            // of SubActions: sub-actions X then Y display as Y before X.
            foreach (IKnockdownSubAction knockdownSubType in actionType.SubActions)
            {
                // Make button using this knockdown sub-type
                var choiceButton = subActionButtonProducer.ProduceActionButton(btnPrefab, knockdownSubType.SubActionHotkey, knockdownSubType.GetLocalizedDescription(translator), knockdownSubType.MakeTooltipMaker(actionType.DescriptionLocKey));
                ActionEstimate hitProbEstimate = choiceButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedHitEstimateTitle(translator));
                ActionEstimate checkProbEstimate = choiceButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedCheckEstimateTitle(translator));
                // All sub-actions share the same aim, because the choice lies in the sub-action
                // and not in a body part.
                choiceButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim, knockdownSubType)));
                // The hit roller receives the sub-action's whole helper; only its Chance is read.
                var hitCheck = helper.MakeHitRoller(aim.Performer, aim.Target, knockdownSubType.Helper);
                hitProbEstimate.SetEstimate(hitCheck.Chance);
                // The opposed check gets only the defender factor from the sub-action helper, not
                // the helper itself.
                var oppCheck = helper.MakeOpposedCheckRoller(aim.Performer, aim.Target, knockdownSubType.Helper.DefenderOpposedCheckFactor);
                checkProbEstimate.SetEstimate(oppCheck.Chance);
            }
        }
    }
}
