/*
 * Adds the skill-increase message set to the shared exercise text feedback; trainers pass its
 * IncreaseMessage to the message makers.
 */
using Vellezo.Dorvevan.Lull.Exercise;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Training
{
    [CreateAssetMenu(fileName = "TrainingMessages", menuName = "Dorvevan/Character/Training/Messages")]
    public class TrainingTextFeedback : ExerciseTextFeedback
    {
        [SerializeField]
        private SkillIncreaseMessage increaseMessage;

        public SkillIncreaseMessage IncreaseMessage => this.increaseMessage;
    }
}
