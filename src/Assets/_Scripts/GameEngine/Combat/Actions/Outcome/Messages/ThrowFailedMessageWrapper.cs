/*
 * Builds the messages for a failed throw, optionally followed by a failed approach. The failure
 * template gives the base texts, and the approach template, when it is used, fills their APPROACH
 * parameter.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public class ThrowFailedMessageWrapper : MessageWrapper
    {
        public ThrowFailedMessageWrapper(CombatMessageTemplate failureMessageTpl,
                                         CombatMessageTemplate failApproachMessageTpl,
                                         ThrowFailedData data)
        {
            message = failureMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = failureMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Attacker.GetLocalizedCharName(translator));

            string approachParameter = "APPROACH";

            // Both texts get APPROACH filled in both branches, either with approach text here or
            // with an empty string below.
            if (data.FailedApproach)
            {
                // The displayed message starts the approach text on a new line, while the log text
                // below is inserted without one.
                message = LocalizationUtils.SetParam(message, approachParameter, System.Environment.NewLine + failApproachMessageTpl.GetLocalizedBasicMessage(translator));

                string approachLogText = failApproachMessageTpl.GetLocalizedLogMessage(translator);
                // Here DEFENDER names the approacher, and STANCE gets the readable stance loss.
                approachLogText = LocalizationUtils.SetParam(approachLogText, "DEFENDER", data.Approacher.GetLocalizedCharName(translator));
                approachLogText = LocalizationUtils.SetParam(approachLogText, "STANCE", ReadableValue.ReadableStance(data.StanceLoss, false));
                logMessage = LocalizationUtils.SetParam(logMessage, approachParameter, approachLogText);
            }
            else
            {
                message = LocalizationUtils.SetParam(message, approachParameter, string.Empty);
                logMessage = LocalizationUtils.SetParam(logMessage, approachParameter, string.Empty);
            }
        }
    }
}
