namespace Vellezo.Dorvevan.Characters.Trackers {
    /// <summary>
    /// Set of rules that define how stress and risk should be assigned and removed to a Character
    /// </summary>
    public class StressRiskCalculator : IStressRiskCalculator {
        /// <summary>
        /// All thresholds and amounts are read on each call, so edits to the asset apply to the
        /// next calculation.
        /// </summary>
        private StressRiskSettings stressSettings;

        public StressRiskCalculator(StressRiskSettings stressSettings) {
            this.stressSettings = stressSettings;
        }

        /// <summary>
        /// Test the current stress when the character chooses an action. 
        /// </summary>
        /// <param name="currentStress">Character stress</param>
        /// <returns>True if the stress is greater or equal to the minimum threshold</returns>
        public bool RiskStress(int currentStress) {
            // Uses the same low threshold as MoodLoss, so true here means MoodLoss returns at
            // least LowLoss.
            return currentStress >= stressSettings.LowThreshold;
        }
        /// <summary>
        /// Calculate a new stress value after training
        /// </summary>
        /// <param name="previousStress">Previous stress</param>
        /// <param name="previousExercise">Previous Exercise</param>
        /// <param name="currentExercise">Current Exercise</param>
        /// <returns>New stress</returns>
        public int CalculateStress(int previousStress, ActivityType previousExercise, ActivityType currentExercise) {
            // Non-exercise and extra-duty activities only lower stress, floored at MinBuildup.
            // Example: stress 3, decrease 5, MinBuildup 0 gives 0.
            if(currentExercise == ActivityType.NonExercise) {
                return UnityEngine.Mathf.Max(previousStress - stressSettings.NoExerciseDecrease, stressSettings.MinBuildup);
            } else if(currentExercise == ActivityType.ExtraDuty) {
                return UnityEngine.Mathf.Max(previousStress - stressSettings.ExtraDutyDecrease, stressSettings.MinBuildup);
            }
            // A change of exercise type adds DifferentExerciseIncrease.
            if (previousExercise != currentExercise) {
                return previousStress + stressSettings.DifferentExerciseIncrease;
            }
            // Repeating the same type is capped. Example: stress 18, increase 4, MaxBuildup 20
            // gives 20.
            return UnityEngine.Mathf.Min(previousStress + stressSettings.SameExerciseIncrease, stressSettings.MaxBuildup);
        }
        /// <summary>
        /// Add a stress proportionate to the char failing an exercise
        /// </summary>
        /// <param name="previousStress">Previous stress</param>
        /// <returns>The new stress level after failure</returns>
        public int AddFailedExerciseStress(int previousStress) {
            // Example: stress 15, FailedExerciseIncrease 10, MaxBuildup 20 gives 20.
            return UnityEngine.Mathf.Min(previousStress + stressSettings.FailedExerciseIncrease, stressSettings.MaxBuildup);
        }

        /// <summary>
        /// Has the Character surpassed the ammount of excercises this week that he can do  without risking a mood decrease 
        /// </summary>
        /// <param name="exercisesDone">Exercise type done</param>
        /// <returns>True if the characher didn't do many times this exercise that he's not supposed to</returns>
        public bool IsExerciseRepetitionTolerated(int exercisesDone) {
            // Inclusive: a count equal to the allowance is still tolerated.
            return exercisesDone <= stressSettings.AllowedExercisesPerType;
        }
        /// <summary>
        /// Has the Character surpassed the ammount of failures for this week that he can do without a mood decrease
        /// </summary>
        /// <param name="failures">Exercise failures for a week</param>
        /// <returns>True if too many failures</returns>
        public bool IsTooManyFailures(int failures) {
            // Strict: a count equal to the allowance is not too many.
            return failures > stressSettings.AllowedFailuresPerType;
        }

        /// <summary>
        /// Get the amount of mood to take off, depending on arbitrary value ranges for stress
        /// </summary>
        /// <param name="stress">Current stress </param>
        /// <returns>The amount of mood to take off</returns>
        public int MoodLoss(int stress) {
            // Checked from the highest threshold down, so the largest matching tier wins. Example:
            // thresholds 10, 20 and 30 with stress 25 give MiddleLoss.
            if (stress >= stressSettings.HighThreshold) {
                return stressSettings.HighLoss;
            } else if(stress >= stressSettings.MiddleThreshold) {
                return stressSettings.MiddleLoss;
            } else if(stress >= stressSettings.LowThreshold) {
                return stressSettings.LowLoss;
            }
            return 0;
        }

        /// <summary>
        /// Get the init stress level from the stress settings
        /// </summary>
        /// <returns>Minimum stress value for this character</returns>
        public int GetInitStress() {
            // Resets start at the floor used by the decreases.
            return stressSettings.MinBuildup;
        }
    }
}
