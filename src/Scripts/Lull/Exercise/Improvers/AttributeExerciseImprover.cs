/*
 * Applies an improvement delegate to the attribute set given at construction each time Improve is
 * called. PotentialBenefit calls it only after a successful executor roll.
 */
using System;
using Vellezo.Dorvevan.Characters.Attributes;

namespace Vellezo.Dorvevan.Lull.Exercise.Improvers
{
    public class AttributeExerciseImprover : IExerciseImprover
    {
        private readonly IAttributeSet attributes;
        private readonly Action<IAttributeSet> improvement;

        public AttributeExerciseImprover(IAttributeSet attributes, Action<IAttributeSet> improvement)
        {
            this.attributes = attributes;
            this.improvement = improvement;
        }

        public void Improve()
        {
            improvement(attributes);
        }
    }
}
