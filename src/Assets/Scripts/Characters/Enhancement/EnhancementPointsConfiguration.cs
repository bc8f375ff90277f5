/*
 * Asset holding the three multipliers EnhancementPointsCalculator uses. One scales the top hall of
 * fame score. A min and a max bound the multiplier for the average score; the calculator
 * interpolates between them by how full the list is.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class EnhancementPointsConfiguration : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Multiplier for the best Hall of Fame score")]
        private float topScoreMultiplier;
        [SerializeField]
        [Tooltip("Minimum multiplier for the average Hall of Fame score")]
        private float averageScoreMinMultiplier;
        [SerializeField]
        [Tooltip("Maximum multiplier for the average Hall of Fame score")]
        private float averageScoreMaxMultiplier;
        public float TopScoreMultiplier => topScoreMultiplier;
        public float AverageScoreMinMultiplier => averageScoreMinMultiplier;
        public float AverageScoreMaxMultiplier => averageScoreMaxMultiplier;

        private void OnValidate()
        {

        }
    }
}
