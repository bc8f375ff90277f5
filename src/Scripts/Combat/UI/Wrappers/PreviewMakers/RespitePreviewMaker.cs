/*
 * Drives one respite button. The constructor adds one estimate to it, titled with the translator
 * that TranslationLocator provides at that time. Each preview refreshes that estimate with the
 * performer's respite chance and rebinds the button to a respite command for the aim.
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
    public class RespitePreviewMaker : IPreviewMaker
    {
        private RespiteActionType actionType;
        private RespiteActionHelper helper;
        private ActionButton respiteButton;
        private ActionEstimate respiteProbEstimate;

        public RespitePreviewMaker(RespiteActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            this.respiteButton = concreteActionButton;
            this.helper = actionType.Helper;
            // The estimate is created once, so repeated previews update it instead of adding more
            // estimates to the button.
            this.respiteProbEstimate = respiteButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedRespiteEstimateTitle(TranslationLocator.Translator));
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // Only the performer is passed, so the target does not affect the shown chance.
            respiteProbEstimate.SetEstimate(helper.RespiteChance(aim.Performer));
            respiteButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
