/*
 * Derives an enhancement point budget from hall of fame scores. The top score times a multiplier
 * is added to the average score times a multiplier, and the sum is floored. The average multiplier
 * is interpolated by how full the list is.
 */
using System.Linq;
using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class EnhancementPointsCalculator
    {
        private int sizeLimit;

        public EnhancementPointsCalculator(int sizeLimit, EnhancementPointsConfiguration enhancementPointsSettings)
        {
            this.sizeLimit = sizeLimit;
            settings = enhancementPointsSettings;
        }

        EnhancementPointsConfiguration settings;
        public int CalculatePoints(HallOfFameList hallOfFame)
        {
            // A null list, null entries or an empty list all yield zero points.
            if (hallOfFame?.Entries == null || hallOfFame.Entries.Count == 0)
                return 0;
            int maxValue = hallOfFame.Entries.Max(e => e.Score);
            // Divides by sizeLimit rather than the entry count, so empty slots count as zero
            // scores.
            float averageValue = (float)hallOfFame.Entries.Sum(e => e.Score) / sizeLimit;
            float howFull = (float)hallOfFame.Entries.Count / sizeLimit;
            // Example: sizeLimit 10, 5 entries summing to 500 with a max of 200, top multiplier 1
            // and min/max 0.5/1.5 gives 200 + 50 × 1.0 = 250. Mathf.Lerp clamps fullness to 1.
            return Mathf.FloorToInt(
                maxValue * settings.TopScoreMultiplier
                + averageValue * Mathf.Lerp(
                settings.AverageScoreMinMultiplier, 
                settings.AverageScoreMaxMultiplier, 
                howFull));
        }
    }
}
