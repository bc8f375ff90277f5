/*
 * Builds the messages for a successful attack against a phalanx. The log text names the target and
 * the damage, and an optional armor line fills the ARMOR parameter of both texts.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public class VsPhalanxAttackSuccessfulMessageWrapper : MessageWrapper
    {
        public VsPhalanxAttackSuccessfulMessageWrapper(CombatMessageTemplate successMessageTpl,
                                                       CombatMessageTemplate armorMessageTpl,
                                                       VsPhalanxAttackSuccessfulData data)
        {
            message = successMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = successMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Target.GetLocalizedCharName(translator));
            // Only the log text gets DEFENDER and HP; the displayed message carries neither.
            logMessage = LocalizationUtils.SetParam(logMessage, "HP", data.Damage.ToString());

            string armorParameter = "ARMOR";

            // E.g. 3 absorbed points put "3" in the armor template's DP parameter, and that text
            // fills ARMOR on a new line in the display message and without a new line in the log.
            // Zero or less fills ARMOR with an empty string in both texts.
            if (data.ArmorAbsorbedDamage > 0)
            {
                string DPParameter = "DP";
                string DPValue = data.ArmorAbsorbedDamage.ToString();

                string armorMessageText = LocalizationUtils.SetParam(armorMessageTpl.GetLocalizedBasicMessage(translator), DPParameter, DPValue);
                message = LocalizationUtils.SetParam(message, armorParameter, System.Environment.NewLine + armorMessageText);

                string armorMessageLogText = LocalizationUtils.SetParam(armorMessageTpl.GetLocalizedLogMessage(translator), DPParameter, DPValue);
                logMessage = LocalizationUtils.SetParam(logMessage, armorParameter, armorMessageLogText);
            }
            else
            {
                message = LocalizationUtils.SetParam(message, armorParameter, string.Empty);
                logMessage = LocalizationUtils.SetParam(logMessage, armorParameter, string.Empty);
            }
        }
    }
}
