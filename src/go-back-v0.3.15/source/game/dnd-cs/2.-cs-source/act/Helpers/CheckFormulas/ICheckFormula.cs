using Vellezo.Dorvevan.Characters;
using System;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.CheckFormulas
{
    public interface ICheckFormula
    {
        Func<ICharacter, float> Formula { get; }
    }
}
