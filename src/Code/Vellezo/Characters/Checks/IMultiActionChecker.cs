/*
 * Checks whether a character attempts a multi-action or misses an action, using a supplied random
 * source, and builds localized success and missed messages from a performer's name.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Characters.Checks
{
    public interface IMultiActionChecker
    {
        bool AttemptMultiAction(ICharacter character, IRandom random);
        bool MissesAction(ICharacter character, IRandom random, bool inMultiAction);
        string GetLocalizedSuccessfulMessage(string performerName, ILocalizer translator);
        string GetLocalizedMissedMessage(string performerName, ILocalizer translator);
    }
}
