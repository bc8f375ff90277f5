/*
 * Counts how many turns can pass freely from the next turn onward, limited by the turn total and
 * by the earliest upcoming allocated turn in each container.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Turns
{
    public class FreeTurnsCounter
    {
        private int totalTurns;
        private int nextTurn;

        public FreeTurnsCounter(int totalTurns, int currentTurn)
        {
            this.totalTurns = totalTurns;
            this.nextTurn = currentTurn + 1;
        }

        /// <summary>
        /// Example: totalTurns 20 and currentTurn 5 give nextTurn 6 and 14 free turns; a container
        /// [3, 9, 12] lowers that to 9 − 6 = 3. A starting count of zero or less is returned
        /// unchanged.
        /// </summary>
        public int NumberOfFreeTurns(IEnumerable<int[]> allocatedTurnsContainers)
        {
            int freeTurns = totalTurns - nextTurn;
            if (freeTurns > 0)
            {
                foreach (var allocatedTurnsContainer in allocatedTurnsContainers)
                {
                    freeTurns = DetermineFreeTurns(freeTurns, allocatedTurnsContainer);
                }
            }
            return freeTurns;
        }

        /// <summary>
        /// Turns earlier than nextTurn are ignored; an allocated turn equal to nextTurn gives 0.
        /// </summary>
        private int DetermineFreeTurns(int currentFreeTurns, int[] allocatedTurns)
        {
            if (allocatedTurns.Any(t => t >= nextTurn))
            {
                    
                var fixedActionTurn = allocatedTurns.Where(t => t >= nextTurn).Min();
                currentFreeTurns = Mathf.Min(fixedActionTurn - nextTurn, currentFreeTurns);
            }
            return currentFreeTurns;
        }
    }
}
