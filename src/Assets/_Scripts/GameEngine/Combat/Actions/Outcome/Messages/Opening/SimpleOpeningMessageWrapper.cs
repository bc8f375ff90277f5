/*
 * Builds the opening texts for an action with only a performer. The basic message stays as the
 * template localizes it, and the log message sets ATTACKER to the performer's localized name, with
 * no target involved.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages.Opening
{
    public class SimpleOpeningMessageWrapper : MessageWrapper
    {
        public SimpleOpeningMessageWrapper(ICharacter performer, CombatMessageTemplate openingMessageTpl)
        {
            // Get the strings
            message = openingMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = openingMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "ATTACKER", performer.GetLocalizedCharName(translator));
        }
    }
}
