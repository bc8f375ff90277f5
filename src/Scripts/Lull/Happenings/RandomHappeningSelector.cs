/*
 * Plans and picks lull-phase happenings. SelectTurns seeds the turn list with the turn of every
 * fixed-turn happening, then lets the shared TurnSelector add random turns that avoid the booked
 * ones. On a turn, PickHappening returns a matching fixed happening whose rank and condition hold.
 * Otherwise it picks randomly from all clusters, filtered by rank, season, condition and the
 * player's used-happenings record. GetForbiddenTurns expands the configured intervals into
 * explicit turn numbers.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [CreateAssetMenu(fileName = "RandomHappeningSelector", menuName = "Dorvevan/Happenings/RandomSelector")]
    public class RandomHappeningSelector : ScriptableObject
    {
        [SerializeField, Tooltip("Available Groups of Happenings")]
        private RandomHappeningCluster[] randomHappeningClusters;

        [SerializeField, Tooltip("Fixed turn happenings. Happenings with fixed turn will *always* happen, no matter if they are repeatable or not. The only exception being the rank requirement. If the rank requirement is not met, a random happening will be played in place of the fixed turn happening.")]
        private TurnHappening[] fixedTurnHappenings;

        [Space(10)]
        [SerializeField]
        private TurnSelector turnSelector;

        [Space(10)]
        [SerializeField] private List<ForbiddenHappeningTurnInterval> forbiddenTurnIntervals;

        public int[] SelectTurns(int lowerBound, int upperBound, int[] alreadyBooked)
        {
            // Fixed turns go in as already owned, so they appear in the result and random turns
            // cannot land on them.
            ICollection<int> alreadyOwn = new List<int>();
            foreach (var fixedTurnHappening in fixedTurnHappenings)
            {
                alreadyOwn.Add(fixedTurnHappening.Turn);
                // A fixed turn is kept even when it is booked; only a warning is logged.
                if (alreadyBooked.Contains(fixedTurnHappening.Turn))
                {
                    Debug.LogWarning("A fixed turn happening happens during a forbidden turn. This is allowed, but might imply a mistake.");
                }
            }
            return turnSelector.SelectTurns(lowerBound, upperBound, alreadyBooked, alreadyOwn);
        }

        public Happening PickHappening(int currentTurn, bool isCold, IPlayer player)
        {
            // Fixed happenings skip the season and used-happenings checks; if several share the
            // turn, the first in array order whose checks pass is chosen.
            var fixedTurnHappening = fixedTurnHappenings.FirstOrDefault(fth =>
                    fth.Turn == currentTurn && fth.Happening.Rank.IsSatisfied(player.Rank.CurrentRank) &&
                    fth.Happening.CanHappen())?.Happening;
            if (fixedTurnHappening != null)
            {
                return fixedTurnHappening;
            }

            var eligibleHappenings = randomHappeningClusters.SelectMany(rhb => rhb.Happenings).Where(h =>
                    h.Rank.IsSatisfied(player.Rank.CurrentRank) && h.IsRightSeason(isCold) && h.CanHappen() &&
                    player.UsedHappenings.IsEligible(h.ConversationName))
                .ToArray();
            return RandomPicker.PickOne(eligibleHappenings, RandomLocator.RandomGenerator);
        }

        /// <summary>
        /// Get all forbidden phase turns based on the defined intervals.
        /// </summary>
        /// <returns> An array of all the forbidden turns.</returns>
        public int[] GetForbiddenTurns()
        {
            List<int> forbiddenTurns = new List<int>();
            foreach (var interval in forbiddenTurnIntervals)
            {
                // Enumerable.Range takes a start and a count, so the count is end + 1 - start to
                // include both ends: 4 to 6 gives 4, 5, 6. Overlapping intervals add the same turn
                // more than once.
                forbiddenTurns.AddRange(Enumerable.Range(interval.InitialForbiddenTurn, interval.FinalForbiddenTurn + 1 - interval.InitialForbiddenTurn));
            }
            return forbiddenTurns.ToArray();
        }

        private void OnValidate()
        {
        }
    }
}
