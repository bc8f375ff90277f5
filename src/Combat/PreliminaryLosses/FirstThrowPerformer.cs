using System;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Characters.Common;

namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    /// <summary>
    /// The player throws a javelin at the enemy line before the real combat begins.
    /// A killed target is reported as a kill, a wounded target or a broken shield forces the target to fall back.
    /// </summary>
    public class FirstThrowPerformer : IFirstThrowPerformer
    {
        private FirstJavelinThrow firstThrow;
        private ThrowActionHelper helper;

        public FirstThrowPerformer(FirstJavelinThrow firstThrow, ThrowActionHelper helper)
        {
            this.firstThrow = firstThrow;
            this.helper = helper;
        }

        public event EventHandler FirstThrowIsFinished;
        public event EventHandler<DefeatByPlayerEventArgs> FirstThrowKill;
        public event EventHandler FirstThrowForcedFallback;

        public void PerformFirstThrow(IPlayer player)
        {
            if (helper.FirstThrowOnTarget(player, firstThrow.OnTargetDifficulty))
            {
                ICharacter target = firstThrow.TargetSpawnerFactory.MakeSpawner().SpawnReplacement();

                switch (helper.FirstThrowKillAttempt(player, target, firstThrow.KillDifficultyCoefficient))
                {
                    case FirstThrowOnTargetOutcome.Killed:
                        FirstThrowKill?.Invoke(this, new DefeatByPlayerEventArgs(target, new NullDefeatedByPlayerFeedback()));
                        break;
                    case FirstThrowOnTargetOutcome.Wounded:
                    case FirstThrowOnTargetOutcome.ShieldBroken:
                        FirstThrowForcedFallback?.Invoke(this, null);
                        break;
                }

                target.RemoveFromGame();
            }

            FirstThrowIsFinished?.Invoke(this, null);
        }
    }
}
