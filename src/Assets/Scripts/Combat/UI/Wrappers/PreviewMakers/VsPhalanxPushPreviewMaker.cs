/*
 * Sets up and refreshes the preview on the push action's button. The constructor adds a hit
 * estimate and a check estimate to the button and caches the action type's helper. Each
 * MakePreview call rebinds the button to a command for the current aim, then shows the chances
 * from a hit roller and an opposed check roller that the helper builds for that performer and
 * target.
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
    public class VsPhalanxPushPreviewMaker : IPreviewMaker
    {
        private readonly VsPhalanxPushActionType actionType;
        private readonly VsPhalanxPushActionHelper helper;
        private readonly ActionButton pushActionButton;
        private readonly ActionEstimate hitProbEstimate;
        private readonly ActionEstimate checkProbEstimate;

        public VsPhalanxPushPreviewMaker(VsPhalanxPushActionType actionType,
            ActionButton concreteActionButton,
            ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            pushActionButton = concreteActionButton;
            // The estimates are created once per maker, here; later previews only change the
            // values they display.
            hitProbEstimate = pushActionButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedHitEstimateTitle(TranslationLocator.Translator));
            checkProbEstimate = pushActionButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedCheckEstimateTitle(TranslationLocator.Translator));
            // Cached once so every preview takes both rollers from this helper.
            helper = actionType.Helper;
        }

        /// <summary>
        /// The command is rebuilt on every call, so the button always acts on the aim last
        /// previewed.
        /// </summary>
        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // Set action for action button (input event handler)
            pushActionButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));

            // Set hit estimate
            HitRoller hitRoller = helper.MakeHitRoller(aim.Performer, aim.Target);
            hitProbEstimate.SetEstimate(hitRoller.Chance);

            // Set check estimate
            OpposedCheckRoller checkRoller = helper.MakeOpposedCheckRoller(aim.Performer, aim.Target);
            // Only Chance is used; the roller is not kept after this call.
            checkProbEstimate.SetEstimate(checkRoller.Chance);
        }
    }
}
