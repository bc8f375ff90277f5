/*
 * Builds the messages for a shield lost to a throw: the display text is the localized template as
 * it stands, and only the log text names the target as DEFENDER.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public class ThrowShieldLostMessageWrapper : MessageWrapper
    {
        public ThrowShieldLostMessageWrapper(CombatMessageTemplate shieldBrokenMessageTpl,
                                             ThrowShieldLostData data)
        {
            message = shieldBrokenMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = shieldBrokenMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Target.GetLocalizedCharName(translator));
        }
    }
}
