/*
 * Builds and posts the combat log line for a wimpy mood penalty. The configured key is localized,
 * ATTACKER is filled with the character's localized name and MOOD with the penalty, and the result
 * goes to the combat message stream.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Combat.Fighters.Wimpy
{
    public class WimpyMessage
    {
        private string logMessage;
        private ICharacter character;
        public WimpyMessage(string logMessage, ICharacter character)
        {
            this.logMessage = logMessage;
            this.character = character;
        }
        public void CombatLogMessage(int penalty)
        {
            CombatMessageStream.FeedLogMessage(ComposeLogMessage(penalty));
        }
        private string ComposeLogMessage(int penalty)
        {
            var translator = TranslationLocator.Translator;
            var message = translator.LocalizeKey(logMessage);
            message = translator.SetParam(message, "ATTACKER", character.GetLocalizedCharName(translator));
            return translator.SetParam(message, "MOOD", penalty);
        }
        void OnValidate()
        {
        }
    }
}
