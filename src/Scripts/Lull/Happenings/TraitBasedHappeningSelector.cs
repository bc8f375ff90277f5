using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [CreateAssetMenu(fileName = "TraitBasedHappeningSelector", menuName = "Dorvevan/Happenings/TraitBasedSelector")]
    public class TraitBasedHappeningSelector : ScriptableObject
    {
        [SerializeField, Tooltip("Chance of a ScoreBasedHappening triggering at each turn"), Range(0f, 1f)]
        private float chancePerTurn;

        [SerializeField] private TraitBasedHappening[] happenings;

        /// <summary>
        /// Determines if a turn is selected based on the chance settings.
        /// </summary>
        /// <returns>True if the turn has been selected.</returns>
        public bool Concretise()
        {
            // One independent roll per call: a chance of 0.2 fires on about one call in five.
            return RandomLocator.RandomGenerator.Roll(chancePerTurn);
        }

        /// <summary>
        /// Picks one of these trait based happenings, filtering them on the player rank.
        /// </summary>
        public TraitBasedHappening PickOne(IPlayer player, ICollection<string> alreadyPickedTraitBased)
        {
            // Skips ids the caller already holds; the caller owns and updates that collection.
            TraitBasedHappening[] filteredPoolOfHappenings = happenings
                .Where(h => h.Rank.IsSatisfied(player.Rank.CurrentRank) && !alreadyPickedTraitBased.Contains(h.TbhId))
                .ToArray();
            return RandomPicker.PickOne(filteredPoolOfHappenings, RandomLocator.RandomGenerator);
        }
        private void OnValidate()
        {
        }
    }
}
