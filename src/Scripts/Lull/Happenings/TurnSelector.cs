using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    /// <summary>
    /// A scriptable object that can be shared by different kind of happening selectors.
    /// It ensures that the happenings are separated by at least one turn and at most MaxHappenings per phase.
    /// </summary>
    [CreateAssetMenu(fileName = "TurnSelector", menuName = "Dorvevan/Happenings/TurnSelector")]
    public class TurnSelector : ScriptableObject
    {
        [SerializeField, Tooltip("Minimum number of randomly selected happenings during this phase. Happenings of fixed turns are not counted")]
        private int minHappenings;

        [SerializeField, Tooltip("Maximum number of randomly selected happenings during this phase. Happenings of fixed turns are not counted")]
        private int maxHappenings;

        [SerializeField, Tooltip("The lower this number, the more frequently an extra happening will happen on top of minHappenings"), Range(1, 20)]
        private int extraHappeningRarity;

        public int MaxHappenings => maxHappenings;

        /// <summary>
        /// Decides the right amount of happenings for this phase and assign turn numbers for each one of them, in accordance with the parameters set in this scriptable object.
        /// No two happenings will happen in the same turn.
        /// </summary>
        /// <param name="lowerBound">Turn from which the selection is possible (including this turn).</param>
        /// <param name="upperBound">Last turn before the turns that can be selected belongs to the next phase (excluded).</param>
        /// <param name="alreadyBooked">Turns of an external set of happenings, that can't be selected by this method. Often fixed happenings. For those fixed happenigs themselves, pass an empty array.</param>
        /// <param name="alreadyOwn">Turns belonging to this set only, that are impossible to be selected. Useful in case the caller has some (or maybe all) turns already selected.</param>
        /// <returns>An array composed by the parameter already own + the automatically selected turn (whose number is determined by this object parameters).</returns>
        public int[] SelectTurns(int lowerBound, int upperBound, int[] alreadyBooked, ICollection<int> alreadyOwn)
        {
            IRandom random = RandomLocator.RandomGenerator;
            
            //Select the right number of happenings for this phase
            var happeningsToSelect = HappeningsNumber(random);
            Debug.Log("Selected happenings: " + happeningsToSelect);

            //Trim happeningsToSelect based on the number of available turns
            var turnsToSelect = upperBound - lowerBound - (alreadyBooked.Length + alreadyOwn.Count);
            Debug.Log("Available Selectable turns: " + turnsToSelect);

            // If the count is zero or negative the loop below does nothing.
            happeningsToSelect = Mathf.Min(happeningsToSelect, turnsToSelect);

            //Assign a turn number for each happening belonging to this phase, making sure that no two happenings are at the same turn
            for (int i = 0; i < happeningsToSelect; i++)
            {
                int randomTurn;
                do
                {
                    // Retries until a turn is neither owned nor booked; it relies on the count
                    // above leaving a free turn.
                    randomTurn = GetRandomTurn(lowerBound, upperBound, random);
                } while (alreadyOwn.Contains(randomTurn) || alreadyBooked.Contains(randomTurn));

                // Adds to the caller's collection, so the passed alreadyOwn is changed too.
                alreadyOwn.Add(randomTurn);
            }

            return alreadyOwn.ToArray();
        }

        private int GetRandomTurn(int lowerBound, int upperBound, IRandom random)
        {
            // upperBound is excluded: bounds 3 and 7 allow turns 3 to 6 if RollInterval includes
            // both ends.
            return random.RollInterval(lowerBound, upperBound - 1);
        }

        private int HappeningsNumber(IRandom random)
        {
            int happeningsCount = minHappenings;
            // Each extra needs one successful roll and the first failure stops: with min 1, max 3
            // and rarity 2, one extra comes with chance 1/2 and two with 1/4 if RollOneToN
            // succeeds once in N; min above max returns min.
            while (happeningsCount < MaxHappenings)
            {
                if (random.RollOneToN(extraHappeningRarity))
                {
                    happeningsCount++;
                }
                else
                {
                    break;
                }
            }

            return happeningsCount;
        }
    }
}
