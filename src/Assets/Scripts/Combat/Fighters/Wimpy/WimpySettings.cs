/*
 * Holds the tuning for the wimpy penalty and the rules that use it. GetWimpyCoefficient moves a
 * running score by an amount picked from the current attitude and keeps the score between the min
 * and max. IsMoodLossAppliable and HasMoodLoss then decide at turn end whether that score costs
 * mood, with a chance that grows with the square of the score.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Wimpy
{
    public class WimpySettings : ScriptableObject
    {
        [SerializeField, Tooltip("Wimpy coefficient accumulated when being very defensive")] int veryDefensiveCoefficient = default;
        [SerializeField, Tooltip("Wimpy coefficient accumulated when being moderately defensive")] int defensiveCoefficient = default;
        [SerializeField, Tooltip("Wimpy coefficient accumulated when attitude is perfectly balanced")] 
        int normalCoefficient = default;
        
        [SerializeField, Tooltip("Wimpy coefficient accumulated when being aggressive")] int aggressiveCoefficient = default;
        [SerializeField, Tooltip("Wimpy coefficient accumulated when being very aggressive")] int veryAggressiveCoefficient = default;
        
        [Space(10)]
        [SerializeField, Tooltip("Minimum wimpy coefficient accumulated score")] int minCoefficient = default;
        [SerializeField, Tooltip("Maximum wimpy coefficient accumulated score")] int maxCoefficient = default;

        
        [Space(10)]
        [SerializeField, Tooltip("The wimpy coefficient must be at least equal to this value to apply the penalty")] 
        int penaltyWimpyCoefficient = default;
        [SerializeField, Tooltip("Mood loss when being too defensive")] int moodPenalty = default;

        
        [Space(10)]
        [SerializeField, Tooltip("Combat log message when the wimpy penalty happens")] string logMessage = default;


        // ---
        // GETTERS
        // ---
        public int MoodPenalty => moodPenalty;
        /// <summary>
        /// Each combat starts the score at the minimum, not at zero.
        /// </summary>
        public int InitialWimpyCoefficient => minCoefficient;


        // ---
        // PUBLIC METHODS
        // ---
        public int GetWimpyCoefficient(float currentAttitude, int currentWimpyCoefficient)
        {
            var variation = GetCoefficientVariation(currentAttitude);
            // Example: a score of 4, a variation of 3 and limits of 0 to 6 give 7, which is
            // clamped to 6.
            return Mathf.Clamp(currentWimpyCoefficient + variation, 
                minCoefficient, maxCoefficient);
        }

        public bool IsMoodLossAppliable(float currentAttitude, int currentWimpyCoefficient)
        {
            // Only a clearly defensive attitude counts: it must be negative and not approximately
            // 0, and the score must be at or above penaltyWimpyCoefficient. A score one below that
            // threshold never loses mood.
            return currentAttitude < 0f 
                && !Mathf.Approximately(currentAttitude, 0f)
                && !(currentWimpyCoefficient < penaltyWimpyCoefficient);
        }

        public bool HasMoodLoss(int currentWimpyCoefficient, IRandom random)
        {
            // Example: with maxCoefficient 10, a score of 5 passes 0.25 to Roll and a full score
            // of 10 passes 1, so the chance climbs slowly at low scores.
            return random.Roll(WimpyChance(currentWimpyCoefficient));
        }

        public WimpyMessage MakeWimpyMessage(ICharacter character)
        {
            return new WimpyMessage(logMessage, character);
        }
        
        // ---
        // PRIVATE METHODS
        // ---
        int GetCoefficientVariation(float currentAttitude)
        {
            // Zero is tested before the extremes and the sign, so a nearly zero attitude counts as
            // normal. An attitude at or near the max or min picks the very aggressive or very
            // defensive amount, and any other value picks by its sign.
            if (Mathf.Approximately(currentAttitude, 0f))
            {
                return normalCoefficient;
            }
            else if (Mathf.Approximately(currentAttitude, StatSet.MaxAttitude))
            {
                return veryAggressiveCoefficient;
            }
            else if (Mathf.Approximately(currentAttitude, StatSet.MinAttitude))
            {
                return veryDefensiveCoefficient;
            }
            else if (currentAttitude > 0f)
            {
                return aggressiveCoefficient;
            }
            return defensiveCoefficient;
        }

        float WimpyChance(int currentWimpyCoefficient)
        {
            return Mathf.Pow((float) currentWimpyCoefficient / (float) maxCoefficient, 2);
        }

        void OnValidate()
        {
            
        }
    }
}
