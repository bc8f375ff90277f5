/*
 * Turns the last rotation message stored in a combat context into localized text through the
 * shared translator.
 */
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Combat.Rotation
{
    public class RotationCombatEndMessenger
    {
        private CombatContext context;

        public RotationCombatEndMessenger(CombatContext context)
        {
            this.context = context;
        }

        public string ProduceLocalizedEndMessage()
        {
            // The message key is read at call time rather than at construction, so a later
            // rotation message is picked up.
            return TranslationLocator.Translator.LocalizeKey(context.ContextData.LastRotationMessage);
        }
    }
}
