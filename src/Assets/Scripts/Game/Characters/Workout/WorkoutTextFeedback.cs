/*
 * Inspector-made message asset that adds an attribute increase message to the base exercise
 * feedback; the workout components read it through IncreaseMessage during Awake.
 */
using UnityEngine;

using Vellezo.Dorvevan.Lull.Exercise;

namespace Vellezo.Dorvevan.Characters.Workout
{
    /// <summary>
    /// Trainging message collection
    /// </summary>
    [CreateAssetMenu(fileName = "WorkoutMessages", menuName = "Dorvevan/Character/Workout/Messages")]
    public class WorkoutTextFeedback : ExerciseTextFeedback
    {
        [SerializeField]
        private AttributeIncreaseMessage increaseMessage;

        public AttributeIncreaseMessage IncreaseMessage { get { return increaseMessage; } }
    }
}
