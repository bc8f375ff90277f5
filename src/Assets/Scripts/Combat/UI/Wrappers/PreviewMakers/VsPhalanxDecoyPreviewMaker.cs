/*
 * Sets up and refreshes the preview on the decoy action's button. The constructor adds two text
 * estimates to the button (hit and check) and caches the action type's helper. Each MakePreview
 * call then rebinds the button to a command built for the given aim and updates both estimates
 * with chances from rollers the helper builds for that performer and target.
 */
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Interface.Localization;
using System;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers
{
    public class VsPhalanxDecoyPreviewMaker : IPreviewMaker
    {
        private readonly VsPhalanxDecoyActionType actionType;
        private readonly VsPhalanxDecoyActionHelper helper;
        private readonly ActionButton decoyActionButton;
        private readonly ActionEstimate hitProbEstimate;
        private readonly ActionEstimate checkProbEstimate;

        public VsPhalanxDecoyPreviewMaker(VsPhalanxDecoyActionType actionType,
            ActionButton concreteActionButton,
            ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            decoyActionButton = concreteActionButton;
            // Both estimates are created once, here, from the same prefab; MakePreview only
            // updates their values and never adds more.
            hitProbEstimate = decoyActionButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedHitEstimateTitle(TranslationLocator.Translator));
            checkProbEstimate = decoyActionButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedCheckEstimateTitle(TranslationLocator.Translator));
            // Cached once so each preview reuses the same helper for both rollers.
            helper = actionType.Helper;
        }

        /// <summary>
        /// The command is built from this aim, so pressing the button runs the action that was just
        /// previewed.
        /// </summary>
        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // Set action for action button (input event handler)
            decoyActionButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));

            // Set hit estimate
            HitRoller hitRoller = helper.MakeHitRoller(aim.Performer, aim.Target);
            // Only the roller's Chance is read, for display.
            hitProbEstimate.SetEstimate(hitRoller.Chance);

            // Set check estimate
            OpposedCheckRoller checkRoller = helper.MakeOpposedCheckRoller(aim.Performer, aim.Target);
            checkProbEstimate.SetEstimate(checkRoller.Chance);
        }
    }
}
