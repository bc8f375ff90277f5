/*
 * A do-nothing IDefeatedByPlayerFeedback: ProduceFeedback ignores the player and the gain, so no
 * notices are queued.
 */
using Vellezo.Dorvevan.Characters.Defeat;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    public class NullDefeatedByPlayerFeedback : IDefeatedByPlayerFeedback
    {
        #region IDefeatedByPlayerFeedback Members

        public void ProduceFeedback(IPlayer player, IPlayerGain gain)
        {
        }
        #endregion
    }
}
