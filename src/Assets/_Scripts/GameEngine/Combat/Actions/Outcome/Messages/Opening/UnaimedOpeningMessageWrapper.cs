/*
 * Builds the opening texts for an action aimed at a character but at no specific body part. The
 * basic message is taken unchanged, and the log message names the attacker as ATTACKER and the
 * target as DEFENDER.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages.Opening
{
    public class UnaimedOpeningMessageWrapper : MessageWrapper
    {
        public UnaimedOpeningMessageWrapper(ICharacter attacker, ICharacter target, 
                                            CombatMessageTemplate openingMessageTpl)
        {
            message = openingMessageTpl.GetLocalizedBasicMessage(translator);

            // Get the strings
            logMessage = openingMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "ATTACKER", attacker.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", target.GetLocalizedCharName(translator));
        }
    }
}
