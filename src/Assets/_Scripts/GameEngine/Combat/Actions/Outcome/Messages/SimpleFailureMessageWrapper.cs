/*
 * Builds both texts straight from the template's localized messages with no parameter filled, so
 * it needs no action data.
 */
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public class SimpleFailureMessageWrapper : MessageWrapper
    {
        public SimpleFailureMessageWrapper(CombatMessageTemplate outcomeMessageTpl)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
        }
    }
}
