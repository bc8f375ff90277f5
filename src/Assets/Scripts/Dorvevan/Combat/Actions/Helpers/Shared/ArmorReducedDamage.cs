
/*
 * Holds two integers, how much damage armor removed and how much damage remains. Both are set once
 * in the constructor through private setters and are only read afterwards.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Shared
{
    public class ArmorReducedDamage
    {
        #region Members
        private int effectiveReduction;
        private int effectiveDamage;
        #endregion

        #region Public API

        public ArmorReducedDamage(int effectiveReduction, int effectiveDamage)
        {
            EffectiveReduction = effectiveReduction;
            EffectiveDamage = effectiveDamage;
        }

        public int EffectiveReduction { get => effectiveReduction; private set => effectiveReduction = value; }
        public int EffectiveDamage { get => effectiveDamage; private set => effectiveDamage = value; }

        #endregion
    }
}
