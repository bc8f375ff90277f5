/*
 * Check formula assets expose a function from a character to the value compared in a check.
 * FeintCheckFormula uses Awareness alone, while QuickFeintCheckFormula averages Awareness and
 * Quickness. Dividing by 2f keeps the fraction, so 7 and 8 give 7.5.
 */
using Vellezo.Dorvevan.Characters;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.CheckFormulas
{
    public abstract class CheckFormula : ScriptableObject, ICheckFormula
    {
        public abstract Func<ICharacter, float> Formula { get; }
    }

    class FeintCheckFormula : CheckFormula
    {
        public override Func<ICharacter, float> Formula
        {
            get
            {
                return (ICharacter c) => c.Attributes.Awareness;
            }
        }
    }

    public class QuickFeintCheckFormula : CheckFormula
    {
        public override Func<ICharacter, float> Formula
        {
            get
            {
                return (ICharacter c) => (c.Attributes.Awareness + c.Attributes.Quickness) / 2f;
            }
        }
    }
}
