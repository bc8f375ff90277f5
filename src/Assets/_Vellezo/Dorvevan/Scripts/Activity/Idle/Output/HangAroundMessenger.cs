/*
 * Collects the alert lines for one hang-around outcome and sends them together. The constructor
 * seeds the list with the localized opening message, each Add method appends one composed line in
 * call order, and PrintOutput hands the whole list to the alert dispatcher.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle.Output
{
    public class HangAroundMessenger
    {
        private AlteredValueTemplate increaseMessageTpl;
        private List<string> outputMessages;
        private ILocalizer translator;

        public HangAroundMessenger(string hangAroundMessageLocKey, AlteredValueTemplate increaseMessageTpl)
        {
            this.increaseMessageTpl = increaseMessageTpl;

            translator = TranslationLocator.Translator;

            // The opening line is localized once here, so it always comes first.
            outputMessages = new List<string> { translator.LocalizeKey(hangAroundMessageLocKey) };
        }

        public void AddOpinionVariationMsg(Opinion op, int variation)
        {
            string variationMessage =increaseMessageTpl
                                        .ComposeOpinionMessage(op.NameLocalizationKey, variation,
                                                                TranslationLocator.Translator);
            outputMessages.Add(variationMessage);
        }

        public void AddMoodVariationMsg(int variation)
        {
            string message = increaseMessageTpl.ComposeMoodMessage(variation, TranslationLocator.Translator);
            outputMessages.Add(message);
        }

        public void PrintOutput()
        {
            // Nothing clears the list, so a second call would dispatch the same lines again, plus
            // any added since.
            AlertDispatcher.Dispatch(outputMessages);
        }
    }
}
