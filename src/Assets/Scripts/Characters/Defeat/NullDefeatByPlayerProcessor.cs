/*
 * A do-nothing IDefeatByPlayerProcessor: OverrideGains and all three Process variants ignore their
 * arguments. A defeat routed here alters no player values and produces no feedback.
 */
using Vellezo.Dorvevan.Combat.Settings;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    public class NullDefeatByPlayerProcessor : IDefeatByPlayerProcessor
    {
        /// <summary>
        /// The new gains are discarded; nothing is stored.
        /// </summary>
        public void OverrideGains(PlayerGain newGains)
        {

        }

        #region IDefeatByPlayerProcessor Members
        public void Process(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer)
        {
        }

        public void ProcessShared(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings)
        {
        }

        public void ProcessWounded(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings)
        {
        }
        #endregion
    }
}
