/*
 * Adds one button for each feint sub-action to the detailed choice container, and each button
 * carries a hit chance and an opposed check chance for the current performer and target. Tooltips
 * are built from the sub-action with the feint's description key, and each command pairs the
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
    public class FeintPreviewMaker : IPreviewMaker
    {
        private FeintActionType actionType;
        private FeintActionHelper helper;
        private IActionButtonProducer subActionButtonProducer;
        private ActionEstimate estimatePrefab;
        private ActionButton btnPrefab;

        public FeintPreviewMaker(FeintActionType actionType, ActionButton btnPrefab, ActionEstimate estimatePrefab, IActionButtonProducer subActionButtonProducer)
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
            foreach (IFeintSubAction feintSubType in actionType.SubActions)
            {
                // Make button using this feint sub-type
                var choiceButton = subActionButtonProducer.ProduceActionButton(btnPrefab, feintSubType.SubActionHotkey, feintSubType.GetLocalizedDescription(translator), feintSubType.MakeTooltipMaker(actionType.DescriptionLocKey));
                ActionEstimate hitProbEstimate = choiceButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedHitEstimateTitle(translator));
                ActionEstimate checkProbEstimate = choiceButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedCheckEstimateTitle(translator));
                // Every sub-action uses the same aim, because the choice here lies in the
                // sub-action and not in a body part.
                choiceButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim, feintSubType)));
                // Both rollers take the sub-action's helper, so each button shows the numbers for
                // its own sub-action; only the rollers' Chance values are read.
                var hitCheck = helper.MakeHitRoller(aim.Performer, aim.Target, feintSubType.Helper);
                hitProbEstimate.SetEstimate(hitCheck.Chance);
                var oppCheck = helper.MakeOpposedCheckRoller(aim.Performer, aim.Target, feintSubType.Helper);
                checkProbEstimate.SetEstimate(oppCheck.Chance);
            }
        }
    }
}
