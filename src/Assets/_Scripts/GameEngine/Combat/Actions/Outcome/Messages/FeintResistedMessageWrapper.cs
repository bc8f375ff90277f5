/*
 * Builds the texts for a resisted feint. The on-screen message is the resist template's localized
 * basic text unchanged, and the log message names the defender and shows the stance loss from the
 * feint data in readable form.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public class FeintResistedMessageWrapper : MessageWrapper
    {
        public FeintResistedMessageWrapper(CombatMessageTemplate resistMessageTpl,
                                           FeintFailedData data)
        {
            message = resistMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = resistMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Defender.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, "STANCE", ReadableValue.ReadableStance(data.StanceLoss, false));

        }
    }
}
