/*
 * Drives one recover button. The constructor adds one estimate to it, titled with the translator
 * that TranslationLocator provides at that time. Each preview refreshes that estimate with the
 * performer's recover chance and rebinds the button to a recover command for the aim.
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
    public class RecoverPreviewMaker : IPreviewMaker
    {
        private RecoverActionType actionType;
        private RecoverActionHelper helper;
        private ActionButton recoverButton;
        private ActionEstimate recoverProbEstimate;

        public RecoverPreviewMaker(RecoverActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            this.recoverButton = concreteActionButton;
            this.helper = actionType.Helper;
            // The estimate is created once, so repeated previews update it instead of adding more
            // estimates to the button.
            this.recoverProbEstimate = recoverButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedRecoverEstimateTitle(TranslationLocator.Translator));
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // Only the performer is passed, so the target does not affect the shown chance.
            recoverProbEstimate.SetEstimate(helper.RecoverChance(aim.Performer));
            recoverButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
