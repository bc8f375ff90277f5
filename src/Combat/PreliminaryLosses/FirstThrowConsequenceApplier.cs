using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    /// <summary>
    /// Every effective first throw shakes the enemy line: the enemies start the combat with some fatigue
    /// </summary>
    public class FirstThrowConsequenceApplier : IFirstThrowConsequenceApplier
    {
        private int fatiguePerEffect;
        private int registeredEffects;

        public FirstThrowConsequenceApplier(int fatiguePerEffect)
        {
            this.fatiguePerEffect = fatiguePerEffect;
        }

        public void RegisterFirstThrowEffect(IPlayer player)
        {
            registeredEffects++;
        }

        public void ApplyConsequences(ICollection<ICharacter> enemies)
        {
            foreach (ICharacter enemy in enemies)
            {
                enemy.Stats.Fatigue += fatiguePerEffect * registeredEffects;
            }
        }
    }
}
