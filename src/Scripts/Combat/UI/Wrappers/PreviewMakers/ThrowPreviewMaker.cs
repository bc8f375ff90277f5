/*
 * Drives one throw button with two estimates created once in the constructor: a hit chance and a
 * shield estimate. Each preview recomputes both for the performer and target and rebinds the
 * button to a throw command for the aim.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers
{
    public class ThrowPreviewMaker : IPreviewMaker
    {
        private ThrowActionType actionType;
        private ThrowActionHelper helper;
        private ActionButton actionButton;
        private ActionEstimate hitProbEstimate;
        private ActionEstimate shieldLostProbEstimate;

        public ThrowPreviewMaker(ThrowActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            this.actionButton = concreteActionButton;
            this.helper = actionType.Helper;
            var translator = TranslationLocator.Translator;
            hitProbEstimate = actionButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedHitEstimateTitle(translator));
            shieldLostProbEstimate = actionButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedShieldLostEstimateTitle(translator));
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // This is computed once per preview and scales both estimates.
            float throwOnTargetChance = helper.ThrowOnTargetChance(aim.Performer);
            var hitCheck = helper.MakeHitRoller(aim.Performer, aim.Target);
            // The hit chance is scaled by the chance the throw lands on target: 0.6 with an
            // on-target chance of 0.5 shows 0.3.
            hitProbEstimate.SetEstimate(hitCheck.Chance * throwOnTargetChance);
            // The shield estimate is scaled the same way: a ShieldBrokenChance of 0.4 with an
            // on-target chance of 0.5 shows 0.2.
            shieldLostProbEstimate.SetEstimate(helper.ShieldBrokenChance(aim.Performer, aim.Target) * throwOnTargetChance);
            actionButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
