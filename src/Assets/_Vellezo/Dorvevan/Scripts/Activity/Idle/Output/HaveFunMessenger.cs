/*
 * Builds and dispatches the alert for one have-fun outcome in a single call. It stores only the
 * message key and the two templates. PrintOutput gets the localizer at call time and composes an
 * opening line, a lost-money line and a mood line, in that order.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;

namespace Vellezo.Dorvevan.Lull.Idle.Output
{
    public class HaveFunMessenger
    {
        private string haveFunMessageLocKey;
        private AlteredValueTemplate variationMessageTpl;
        private MoneyMessageTemplate moneyMessageTpl;

        public HaveFunMessenger(string haveFunMessageLocKey, AlteredValueTemplate variationMessageTpl, 
                                MoneyMessageTemplate moneyMessageTpl)
        {
            this.haveFunMessageLocKey = haveFunMessageLocKey;
            this.variationMessageTpl = variationMessageTpl;
            this.moneyMessageTpl = moneyMessageTpl;
        }

        public void PrintOutput(int moneySpent, int moodVariation, int virtueVariation)
        {
            ILocalizer localizer = TranslationLocator.Translator;
            List<string> outputMessages = new List<string>{localizer.LocalizeKey(haveFunMessageLocKey),
                                                            moneyMessageTpl.LostMoneyMessage(moneySpent, localizer),
                                                            variationMessageTpl.ComposeMoodMessage(moodVariation, localizer)};

            // The virtue line is optional. With a virtueVariation of 0 the alert has three lines;
            // with any other value, such as -2, a fourth line is added.
            if (virtueVariation != 0)
            {
                outputMessages.Add(variationMessageTpl.ComposeVirtueMessage(virtueVariation, localizer));
            }

            AlertDispatcher.Dispatch(outputMessages);
        }
    }
}
