/*
 * Abstract ScriptableObject base holding the two localization keys each exercise outcome uses:
 * MultiExerciseHandler localizes the first at the start of every outcome and the second when
 * nothing improved.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Exercise
{
    /// <summary>
    /// Messages shared by every kind of exercise.
    /// </summary>
    public abstract class ExerciseTextFeedback : ScriptableObject
    {
        [SerializeField, Tooltip("Message displayed at the beginning of the exercise outcome")]
        private string exerciseMessage;

        [SerializeField, Tooltip("Message displayed when nothing has improved")]
        private string noImprovementMessage;

        public string ExerciseMessage => exerciseMessage;
        public string NoImprovementMessage => noImprovementMessage;
    }
}
