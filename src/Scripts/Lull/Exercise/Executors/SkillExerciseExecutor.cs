/*
 * Trains a skill that a selector delegate picks from the skill set, reading its current value on
 * each call. The training difficulty gets that value together with a modifiers coefficient built
 * from focus and enhancement. SuccessChance and Execute therefore work from the same inputs.
 */
using System;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Training;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Lull.Exercise.Executors
{
    /// <summary>
    /// Trains one skill against its training difficulty.
    /// </summary>
    public class SkillExerciseExecutor : IExerciseExecutor
    {
        private readonly TrainingDifficulty difficulty;
        private readonly ISkillSet skills;
        private readonly Func<ISkillSet, int> trainedSkill;
        private readonly ITrainingFocusReader focusReader;
        private readonly ITrainingEnhancer enhancer;

        public SkillExerciseExecutor(TrainingDifficulty difficulty, ISkillSet skills, Func<ISkillSet, int> trainedSkill,
            ITrainingFocusReader focusReader, ITrainingEnhancer enhancer)
        {
            this.difficulty = difficulty;
            this.skills = skills;
            this.trainedSkill = trainedSkill;
            this.focusReader = focusReader;
            this.enhancer = enhancer;
        }

        public float SuccessChance()
        {
            return difficulty.SuccessChance(trainedSkill(skills), ModifiersCoefficient());
        }

        public bool Execute(IRandom random)
        {
            return difficulty.ExecuteTraining(trainedSkill(skills), ModifiersCoefficient(), random);
        }

        /// <summary>
        /// The product of the two factors, so either factor at 0 gives 0. For example, a focus of
        /// 0.5 with an enhancement of 1.2 gives 0.6.
        /// </summary>
        private float ModifiersCoefficient()
        {
            return focusReader.GetFocusCoefficient() * enhancer.EnhancementCoefficient();
        }
    }
}
