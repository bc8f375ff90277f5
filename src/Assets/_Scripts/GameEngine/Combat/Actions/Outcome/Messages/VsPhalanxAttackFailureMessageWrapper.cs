/*
 * Builds the messages for a failed attack against a phalanx: the display text is the localized
 * template, and the log text gets the performer's name as ATTACKER and the readable stance loss as
 * STANCE.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public class VsPhalanxAttackFailureMessageWrapper : MessageWrapper
    {
        public VsPhalanxAttackFailureMessageWrapper(CombatMessageTemplate outcomeMessageTpl,
                                                    StanceLossActionData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Performer.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, "STANCE", ReadableValue.ReadableStance(data.StanceLoss, false));
        }
    }
}
