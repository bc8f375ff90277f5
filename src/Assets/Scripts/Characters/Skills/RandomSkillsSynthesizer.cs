/*
 * Supplies initial skill values that come from a randomized variety where one is set, falling back
 * to a default skill set otherwise.
 */
using Vellezo.Dorvevan.Characters.Generators.Varieties;

namespace Vellezo.Dorvevan.Characters.Skills
{

    public class RandomSkillsSynthesizer : ISkillsInitializer
    {
        private ISkillSet defaultSkills;
        private ISkillsVariety randomizedSkills;

        public RandomSkillsSynthesizer(ISkillSet defaultSkills, ISkillsVariety randomizedSkills)
        {
            this.defaultSkills = defaultSkills;
            this.randomizedSkills = randomizedSkills;
        }

        public int ShortSword => this.GetSkillFinalValue(this.defaultSkills.ShortSword, this.randomizedSkills.ShortSword);
        public int LongSword => this.GetSkillFinalValue(this.defaultSkills.LongSword, this.randomizedSkills.LongSword);
        public int Polearm => this.GetSkillFinalValue(this.defaultSkills.Polearm, this.randomizedSkills.Polearm);
        public int AxeMace => this.GetSkillFinalValue(this.defaultSkills.AxeMace, this.randomizedSkills.AxeMace);
        public int Javelin => this.GetSkillFinalValue(this.defaultSkills.Javelin, this.randomizedSkills.Javelin);
        public int Shield => this.GetSkillFinalValue(this.defaultSkills.Shield, this.randomizedSkills.Shield);
        public int Unarmed => this.GetSkillFinalValue(this.defaultSkills.Unarmed, this.randomizedSkills.Unarmed);

        /// <summary>
        /// A null variety keeps the default; otherwise RollValue is called again on every property
        /// read, so nothing is cached. PlayerSkillSet.Init reads only short sword, shield and
        /// javelin from an initializer.
        /// </summary>
        private int GetSkillFinalValue(int initialVal, ICharacterValueVariety variety)
        {
            return variety == null ? initialVal : variety.RollValue();
        }

    }

}
