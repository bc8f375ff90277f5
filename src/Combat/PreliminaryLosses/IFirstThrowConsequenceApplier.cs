/*
 * Contract for counting effective first throws and then applying their consequences to the
 * enemies.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    public interface IFirstThrowConsequenceApplier
    {
        void RegisterFirstThrowEffect(IPlayer player);
        void ApplyConsequences(ICollection<ICharacter> enemies);
    }
}
