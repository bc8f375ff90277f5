/*
 * Applies the given improvement delegate to the stored skill set on each Improve call, which
 * PotentialBenefit makes only after its executor succeeds.
 */
using System;
using Vellezo.Dorvevan.Characters.Skills;

namespace Vellezo.Dorvevan.Lull.Exercise.Improvers
{
    public class SkillExerciseImprover : IExerciseImprover
    {
        private readonly ISkillSet skills;
        private readonly Action<ISkillSet> improvement;

        public SkillExerciseImprover(ISkillSet skills, Action<ISkillSet> improvement)
        {
            this.skills = skills;
            this.improvement = improvement;
        }

        public void Improve()
        {
            improvement(skills);
        }
    }
}
