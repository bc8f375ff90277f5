/*
 * Keeps the player's short sword, shield and javelin skills, each clamped by the limits enforcer,
 * and derives long sword, polearm and axe/mace from short sword through fixed ratios. Derived
 * skills and unarmed cannot be set, and unarmed always reads zero. WeaponSkill routes a weapon
 * type to the matching property.
 */
using System;
using UnityEngine;

using Vellezo.Dorvevan.Characters.LimitsEnforcers;

namespace Vellezo.Dorvevan.Characters.Skills
{

    public class PlayerSkillSet : ISkillSet
    {
        public event EventHandler ShortSwordSkillChanged;
        public event EventHandler ShieldSkillChanged;

        private int shortSword;
        private int shield;
        private int javelin;
        private SkillsShortSwordComparison comparison;
        private ICharacterLimitsEnforcer limitsEnforcer;

        public PlayerSkillSet(ISkillsInitializer initializer, SkillsShortSwordComparison comparison, ICharacterLimitsEnforcer limitsEnforcer)
        {
            this.comparison = comparison;
            this.limitsEnforcer = limitsEnforcer;
            this.Init(initializer);
        }

        /// <summary>
        /// Derived skills are read-only: setting them throws InvalidOperationException, and they
        /// follow short sword automatically.
        /// </summary>
        public int AxeMace { get => this.ValueByComparison(this.shortSword, this.comparison.AxeMace); set => throw new InvalidOperationException(); }
        public int Javelin { get => this.javelin; set => this.javelin = this.limitsEnforcer.EnforceLimits(value); }
        public int LongSword { get => this.ValueByComparison(this.shortSword, this.comparison.LongSword); set => throw new InvalidOperationException(); }
        public int Polearm { get => this.ValueByComparison(this.shortSword, this.comparison.Polearm); set => throw new InvalidOperationException(); }
        public int Shield
        {
            get => this.shield;
            set
            {
                // Both the shield and short sword setters raise their event on every assignment,
                // even when the clamped value is unchanged; javelin raises none.
                this.shield = this.limitsEnforcer.EnforceLimits(value);
                this.ShieldSkillChanged?.Invoke(this, null);
            }
        }
        public int ShortSword
        {
            get => this.shortSword;
            set
            {
                this.shortSword = this.limitsEnforcer.EnforceLimits(value);
                this.ShortSwordSkillChanged?.Invoke(this, null);
            }
        }
        public int Unarmed { get => 0; set => throw new InvalidOperationException(); }

        /// <summary>
        /// Re-running Init fires both change events, so subscribers hear about the new short sword
        /// and shield values.
        /// </summary>
        public void OverrideSkills(ISkillsInitializer newSkills)
        {
            this.Init(newSkills);
        }

        public int WeaponSkill(WeaponSkillType skillType)
        {
            return SkillTypeMatcher.SkillValue(this, skillType);
        }

        private void Init(ISkillsInitializer initializer)
        {
            this.ShortSword = initializer.ShortSword;
            this.Shield = initializer.Shield;
            this.Javelin = initializer.Javelin;
        }

        private int ValueByComparison(int skillValue, float comparisonValue)
        {
            // Floors the scaled value: short sword 45 with a ratio of 0.5 gives 22.
            return Mathf.FloorToInt(skillValue * comparisonValue);
        }

    }

}
