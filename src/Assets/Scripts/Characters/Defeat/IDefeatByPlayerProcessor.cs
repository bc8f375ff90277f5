/*
 * Declares how a defeat dealt by the player is processed in three variants: plain, shared and
 * wounded. The last two also take gain divisor settings. A further method replaces the gains
 * applied.
 */
using Vellezo.Dorvevan.Combat.Settings;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    public interface IDefeatByPlayerProcessor
    {
        void Process(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer);
        void ProcessShared(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings);
        void ProcessWounded(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings);
        void OverrideGains(PlayerGain newGains);
    }
}
