/*
 * Holds a character's seven weapon skills and raises change events when the short sword or shield
 * setter runs. The constructor sets all seven from SkillsData. OverrideSkills sets the three main
 * ones, and sets the four secondary ones only when the initializer is a RandomSkillsSynthesizer;
 * otherwise the secondary values keep their old values. WeaponSkill hands the lookup by weapon
 * type to SkillTypeMatcher.
 */
using System;

namespace Vellezo.Dorvevan.Characters.Skills
{
    /// <summary>
    /// Skills of a non-player character: each skill keeps its own value.
    /// </summary>
    public class SkillSet : ISkillSet
    {
        public event EventHandler ShortSwordSkillChanged;
        public event EventHandler ShieldSkillChanged;

        private int shortSword;
        private int shield;

        public SkillSet(SkillsData initialSkills)
        {
            // Init goes through the property setters and raises both events, but no handler can be
            // subscribed yet during construction, so those events reach nobody.
            this.Init(initialSkills);
            this.InitSecondary(initialSkills.LongSword, initialSkills.Polearm, initialSkills.AxeMace, initialSkills.Unarmed);
        }

        public int AxeMace { get; set; }
        public int Javelin { get; set; }
        public int LongSword { get; set; }
        public int Polearm { get; set; }
        public int Unarmed { get; set; }
        public int Shield
        {
            get => this.shield;
            set
            {
                this.shield = value;
                // Raised on every set, even with an unchanged value, and handlers receive null as
                // event args.
                this.ShieldSkillChanged?.Invoke(this, null);
            }
        }
        public int ShortSword
        {
            get => this.shortSword;
            set
            {
                this.shortSword = value;
                // Raised on every set, even with an unchanged value, and handlers receive null as
                // event args.
                this.ShortSwordSkillChanged?.Invoke(this, null);
            }
        }

        public void OverrideSkills(ISkillsInitializer newSkills)
        {
            // Raises each change event once, whichever initializer is given.
            this.Init(newSkills);

            // the initializer interface carries the main skills only: a random synthesizer also has the secondary ones
            if (newSkills is RandomSkillsSynthesizer synthesizer)
            {
                this.InitSecondary(synthesizer.LongSword, synthesizer.Polearm, synthesizer.AxeMace, synthesizer.Unarmed);
            }
        }

        public int WeaponSkill(WeaponSkillType skillType)
        {
            // Example: a character built with LongSword 40 returns 40 here only if
            // SkillTypeMatcher maps that type to the LongSword property.
            return SkillTypeMatcher.SkillValue(this, skillType);
        }

        private void Init(ISkillsInitializer initializer)
        {
            this.ShortSword = initializer.ShortSword;
            this.Javelin = initializer.Javelin;
            this.Shield = initializer.Shield;
        }

        private void InitSecondary(int longSword, int polearm, int axeMace, int unarmed)
        {
            this.LongSword = longSword;
            this.Polearm = polearm;
            this.AxeMace = axeMace;
            this.Unarmed = unarmed;
        }
    }
}
