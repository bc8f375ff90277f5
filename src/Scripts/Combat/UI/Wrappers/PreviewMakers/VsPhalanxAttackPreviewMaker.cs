/*
 * Drives the single attack button used against a phalanx. The constructor adds one hit chance
 * estimate to the button, and each preview sets it from a hit roller for the performer and target
 * and rebinds the button to an attack command for the aim.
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
    public class VsPhalanxAttackPreviewMaker : IPreviewMaker
    {
        private VsPhalanxAttackActionType actionType;
        private VsPhalanxAttackActionHelper helper;
        private ActionButton attackButton;
        private ActionEstimate attackProbEstimate;

        public VsPhalanxAttackPreviewMaker(VsPhalanxAttackActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            this.attackButton = concreteActionButton;
            this.helper = actionType.Helper;
            // Built once here, so previews only update its value, and its title uses the
            // translator that is available at construction.
            this.attackProbEstimate = attackButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedHitEstimateTitle(TranslationLocator.Translator));
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            var hitCheck = helper.MakeHitRoller(aim.Performer, aim.Target);
            attackProbEstimate.SetEstimate(hitCheck.Chance);
            attackButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
