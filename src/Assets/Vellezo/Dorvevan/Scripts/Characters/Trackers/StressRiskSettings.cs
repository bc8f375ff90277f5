/*
 * Holds the tuning numbers for the overtraining stress mechanic as an inspector-edited asset that
 * StressRiskCalculator reads through getters on each calculation. Increases and decreases move
 * stress, MinBuildup and MaxBuildup bound it, the per-type allowances decide when an exercise
 * starts to count, and the three thresholds map stress to a mood loss.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Trackers {
    /// <summary>
    /// Scriptable Object that set the thresholds and various values for the overtraining mechanic
    /// </summary>
    public class StressRiskSettings : ScriptableObject {
        /// <summary>
        /// The calculator adds this, capped at MaxBuildup, when the current exercise matches the
        /// previous one; e.g. stress 8, increase 3 and max 10 give 10.
        /// </summary>
        [SerializeField, Tooltip("Stress added when using the same type of training more than once in a row")]
        private int sameExerciseIncrease;
        /// <summary>
        /// Added when the exercise type differs from the previous one; a non-exercise activity sets
        /// the previous type to NonExercise, so the first exercise after a rest counts as
        /// different.
        /// </summary>
        [SerializeField, Tooltip("Stress added when using different types of training in succession")]
        private int differentExerciseIncrease;
        /// <summary>
        /// Added, capped at MaxBuildup, on the next stress-counting exercise after the failure
        /// count for that type has passed AllowedFailuresPerType.
        /// </summary>
        [SerializeField, Tooltip("Stress added when an exercise fails(i.e.no improvements are made)")]
        private int failedExerciseIncrease;
        [SerializeField, Tooltip("How many execrise of the same type can be done in a row before sameExerciseIncrease is used in place of differentExerciseIncrease")]
        private int sameExerciseTolerance;
        /// <summary>
        /// Subtracted with MinBuildup as the floor; e.g. stress 5, decrease 4 and minimum 2 give 2.
        /// </summary>
        [SerializeField, Tooltip("Stress removed when choosing a non-exercise activity")]
        private int noExerciseDecrease;
        [SerializeField, Tooltip("Stress removed when choosing an extra-duty activity")]
        private int extraDutyDecrease;
        /// <summary>
        /// An exercise counts toward stress only when its per-type count exceeds this; with 3, the
        /// fourth exercise of a type is the first to risk mood loss and raise stress.
        /// </summary>
        [Space(10), Header("Tolerance"), SerializeField, Tooltip("How many exercises can be done for a given type during a Lull phase with no stress increase")]
        private int allowedExercisesPerType;
        /// <summary>
        /// Failures for a type must exceed this before a failure adds stress.
        /// </summary>
        [SerializeField, Tooltip("How many exercises can be done for a given type during a Lull phase with no stress increase")]
        private int allowedFailuresPerType;
        /// <summary>
        /// Also the starting stress after a tracker reset.
        /// </summary>
        [Space(10), SerializeField, Tooltip("Minimum stress buildup value")]
        private int minBuildup;
        /// <summary>
        /// MoodLoss tests high, then middle, then low, so the thresholds are meant to ascend; e.g.
        /// low 10, middle 20, high 30: stress 25 yields MiddleLoss, stress 9 yields nothing.
        /// </summary>
        [Space(10), Header("Thresholds and morale losses"), SerializeField, Tooltip("Lowest threshold for stress effects")]
        private int lowThreshold;
        [SerializeField, Tooltip("Middle threshold for stress effects")]
        private int middleThreshold;
        [SerializeField, Tooltip("High threshold for stress effects")]
        private int highThreshold;
        [SerializeField, Tooltip("Mood loss for lowest threshold")]
        private int lowLoss;
        [SerializeField, Tooltip("Mood loss for middle threshold")]
        private int middleLoss;
        [SerializeField, Tooltip("Mood loss for high threshold")]
        private int highLoss;
        [Space(10), SerializeField, Tooltip("Maximum stress buildup value")]
        private int maxBuildup;

        public int SameExerciseIncrease {
            get {
                return sameExerciseIncrease;
            }
        }
        public int DifferentExerciseIncrease {
            get {
                return differentExerciseIncrease;
            }
        }
        public int NoExerciseDecrease {
            get {
                return noExerciseDecrease;
            }
        }
        public int MinBuildup {
            get {
                return minBuildup;
            }
        }
        public int MaxBuildup {
            get {
                return maxBuildup;
            }
        }
        public int FailedExerciseIncrease {
            get {
                return failedExerciseIncrease;
            }
        }
        public int SameExerciseTolerance {
            get {
                return sameExerciseTolerance;
            }
        }
        public int ExtraDutyDecrease {
            get {
                return extraDutyDecrease;
            }
        }
        public int AllowedExercisesPerType {
            get {
                return allowedExercisesPerType;
            }
        }
        public int AllowedFailuresPerType {
            get {
                return allowedFailuresPerType;
            }
        }
        public int LowThreshold {
            get {
                return lowThreshold;
            }
        }
        public int MiddleThreshold {
            get {
                return middleThreshold;
            }
        }
        public int HighThreshold {
            get {
                return highThreshold;
            }
        }
        public int LowLoss {
            get {
                return lowLoss;
            }
        }
        public int MiddleLoss {
            get {
                return middleLoss;
            }
        }
        public int HighLoss {
            get {
                return highLoss;
            }
        }

        private void OnValidate() {
            
        }
    }
}
