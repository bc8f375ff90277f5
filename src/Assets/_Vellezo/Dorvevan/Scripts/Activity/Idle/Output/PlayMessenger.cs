/*
 * Collects the alert lines for one play outcome and sends them together. The constructor seeds the
 * list with the localized opening message, the Add methods append mood, opinion or money lines in
 * the caller's order, and PrintOutput sends the list to the alert dispatcher.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle.Output
{
    public class PlayMessenger
    {
        private AlteredValueTemplate variationMessageTpl;
        private MoneyMessageTemplate moneyMessageTpl;
        private List<string> outputMessages;
        /// <summary>
        /// The localizer is taken at construction and is used for the money lines. The mood and
        /// opinion lines read the locator again on each call.
        /// </summary>
        private ILocalizer translator;

        public PlayMessenger(string playMessageLocKey, AlteredValueTemplate variationMessageTpl,
                            MoneyMessageTemplate moneyMessageTpl)
        {
            this.variationMessageTpl = variationMessageTpl;
            this.moneyMessageTpl = moneyMessageTpl;

            translator = TranslationLocator.Translator;

            outputMessages = new List<string> { translator.LocalizeKey(playMessageLocKey) };
        }
        public void AddMoodVariationMsg(int variation)
        {
            string message = variationMessageTpl.ComposeMoodMessage(variation, TranslationLocator.Translator);
            outputMessages.Add(message);
        }

        public void AddOpinionVariationMsg(Opinion op, int variation)
        {
            string variationMessage =variationMessageTpl
                                        .ComposeOpinionMessage(op.NameLocalizationKey, variation,
                                                                TranslationLocator.Translator);
            outputMessages.Add(variationMessage);
        }

        public void AddMoneyVariationMsg(int moneyVar)
        {
            // The sign picks the template, and the amount is passed as a positive number. For
            // example, -7 gives a lost-money line for 7, 5 gives a gained-money line for 5, and 0
            // adds nothing.
            if (moneyVar < 0)
            {
                outputMessages.Add(moneyMessageTpl.LostMoneyMessage(Mathf.Abs(moneyVar), translator));
            }
            else if (moneyVar > 0)
            {
                outputMessages.Add(moneyMessageTpl.GainedMoneyMessage(moneyVar, translator));
            }
        }

        public void PrintOutput()
        {
            AlertDispatcher.Dispatch(outputMessages);
        }
    }
}
