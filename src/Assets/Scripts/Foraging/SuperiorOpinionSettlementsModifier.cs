/*
 * Shifts a settlement count range by one step according to the superior's opinion score, using
 * separate thresholds for the minimum and the maximum.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    using Characters;
    using Foraging.Spawners;
    using Characters.Relationships;

    public class SuperiorOpinionSettlementsModifier : ScriptableObject
    {
		[SerializeField] private int levelDropMin;
        [SerializeField] private int levelDropMax;
        [SerializeField] private int levelIncreaseMin;
        [SerializeField] private int levelIncreaseMax;

        public int AdjustMin(int currentMin, Opinions op)
        {
            // The drop test runs first, so it wins if the thresholds overlap. For example, with
            // levelDropMin -10 and levelIncreaseMin 10, a score of 12 turns a minimum of 3 into 4.
            // Results are not clamped.
            if (op.Superior.Score <= levelDropMin)
            {
                return currentMin - 1;
            }
            else if (op.Superior.Score >= levelIncreaseMin)
            {
                return currentMin + 1;
            }

            return currentMin;
        }

        public int AdjustMax(int currentMax, Opinions op)
        {
			if (op.Superior.Score <= levelDropMax)
            {
                return currentMax - 1;
            }
            else if (op.Superior.Score >= levelIncreaseMax)
            {
                return currentMax + 1;
            }

            return currentMax;
        }

        private void OnValidate()
        {
        }
    }
}
