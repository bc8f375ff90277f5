/*
 * Static helpers that add a gain to a player's score meter, opinions and mood, and that scale a
 * single gain value by a divisor.
 */
using Vellezo.Dorvevan.Battle.Score;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    public static class PlayerGainApplier
    {
        public static void Apply(IPlayer player, IPlayerGain gains)
        {
            // A null score meter skips only the score; opinions and mood still change.
            player.ScoreMeter?.AddScore(gains.Score, gains.HiddenScore);
            player.PlayerOpinions.Comrades.Score += gains.ComradesOp;
            player.PlayerOpinions.Superior.Score += gains.SuperiorOp;
            player.PlayerOpinions.Commander.Score += gains.CommanderOp;
            player.Stats.Mood += gains.Mood;
        }
        /// <summary>
        /// Rounds up: 5 / 2 = 2.5 gives 3, while -5 / 2 = -2.5 gives -2, so negative values move
        /// toward zero.
        /// </summary>
        public static int ApplyDivisorToGainValue(int gainValue, float divisor)
        {
            return Mathf.CeilToInt(gainValue / divisor);
        }
    }
}
