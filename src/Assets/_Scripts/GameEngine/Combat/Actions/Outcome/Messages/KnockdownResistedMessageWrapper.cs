/*
 * Builds the texts for a resisted knockdown from the same data type as a failed one. The log
 * message reports both sides: first the attacker's name and stance loss, then the defender's name
 * and stance loss.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public class KnockdownResistedMessageWrapper : MessageWrapper
    {
        public KnockdownResistedMessageWrapper(CombatMessageTemplate outcomeMessageTpl,
                                               KnockdownFailedData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Attacker.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, "STANCE", ReadableValue.ReadableStance(data.AttackerStanceLoss, false));
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Defender.GetLocalizedCharName(translator));
            // Uses its own parameter name, STANCEDEF, so the defender's value is kept apart from
            // the attacker's STANCE.
            logMessage = LocalizationUtils.SetParam(logMessage, "STANCEDEF", ReadableValue.ReadableStance(data.DefenderStanceLoss, false));
        }
    }
}
