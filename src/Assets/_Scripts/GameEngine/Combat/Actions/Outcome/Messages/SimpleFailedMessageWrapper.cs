/*
 * Builds a failure message from a template: the displayed message is used as localized, while the
 * log message also gets the performer's localized name as ATTACKER.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public class SimpleFailedMessageWrapper : MessageWrapper
    {
        public SimpleFailedMessageWrapper(CombatMessageTemplate outcomeMessageTpl, FatigueActionData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Performer.GetLocalizedCharName(translator));
        }
    }
}
