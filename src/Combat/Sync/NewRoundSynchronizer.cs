/*
 * Stores a round number, its empty flag and a starter callback. When run, it asks CombatUI to
 * start that round and hands over a callback that invokes the starter with the same round number.
 */
using System;
using Vellezo.Dorvevan.Combat.UI;

namespace Vellezo.Dorvevan.Combat.Sync
{
    public class NewRoundSynchronizer : ICombatSynchronizer
    {
        private CombatUI combatUI;
        private int round;
        private bool roundEmpty;
        private Action<int> roundStarter;

        public NewRoundSynchronizer(CombatUI combatUI, int round, bool roundEmpty, Action<int> roundStarter)
        {
            this.combatUI = combatUI;
            this.round = round;
            this.roundEmpty = roundEmpty;
            this.roundStarter = roundStarter;
        }

        public void SyncedOperation()
        {
            combatUI.StartRound(round, roundEmpty, LaunchRoundStart);
        }

        /// <summary>
        /// Passed to CombatUI.StartRound, so the starter runs whenever the UI invokes it rather
        /// than when the synchronizer is built.
        /// </summary>
        private void LaunchRoundStart()
        {
            roundStarter(round);
        }
    }
}
