/*
 * Builds the opening texts for an aimed action. The targeted body part's localized name fills
 * BODYPART in both the on-screen and log messages, and the log message also names the attacker and
 * the defender.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages.Opening
{
    public class AimedOpeningMessageWrapper : MessageWrapper
    {
        public AimedOpeningMessageWrapper(ICharacter attacker, ICharacter target, 
                                          BodyPartType bpTarget, 
                                          CombatMessageTemplate openingMessageTpl)
        {
            string BPParameter = "BODYPART";
            // Localized once and reused for both texts, so they always show the same body-part
            // name.
            string localizedBodyPartName = bpTarget.GetLocalizedBodyPartName(translator);

            // Get the strings
            message = openingMessageTpl.GetLocalizedBasicMessage(translator);
            message = LocalizationUtils.SetParam(message, BPParameter, localizedBodyPartName);

            logMessage = openingMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "ATTACKER", attacker.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", target.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, BPParameter, localizedBodyPartName);
        }
    }
}
