/*
 * Serves as an IAttributesInitializer that takes each attribute from a base attribute set,
 * optionally replaced by a random roll. Each getter checks the variety's entry for its attribute:
 * a null entry returns the base value, and any other entry rolls a value that is returned instead.
 * Nothing is cached, so every property read makes a fresh roll.
 */
using Vellezo.Dorvevan.Characters.Generators;
using Vellezo.Dorvevan.Characters.Generators.Varieties;

namespace Vellezo.Dorvevan.Characters.Attributes
{
    public class RandomAttributesSynthesizer: IAttributesInitializer
    {
        /// <summary>
        /// Read live on every getter call. If this is an AttributeSet, its Quickness and Awareness
        /// arrive with equipment penalties already subtracted.
        /// </summary>
        IAttributeSet defaultData;

        IAttributesVariety randomAlteration;
        
        
        public RandomAttributesSynthesizer(IAttributeSet defaultData, IAttributesVariety randomAlteration)
        {
            this.defaultData = defaultData;
            this.randomAlteration = randomAlteration;
        }
        

        #region Attributes getters

        public int Strength
        {
            get { return GetAttributeFinalValue(this.defaultData.Strength, this.randomAlteration.Strength); }
        }

        public int Endurance
        {
            get { return GetAttributeFinalValue(this.defaultData.Endurance, this.randomAlteration.Endurance); }
        }

        public int Constitution
        {
            get { return GetAttributeFinalValue(this.defaultData.Constitution, this.randomAlteration.Constitution); }
        }

        public int Quickness
        {
            get { return GetAttributeFinalValue(this.defaultData.Quickness, this.randomAlteration.Quickness); }
        }

        public int Coordination
        {
            get { return GetAttributeFinalValue(this.defaultData.Coordination, this.randomAlteration.Coordination); }
        }

        public int Charisma
        {
            get { return GetAttributeFinalValue(this.defaultData.Charisma, this.randomAlteration.Charisma); }
        }

        public int Awareness
        {
            get { return GetAttributeFinalValue(this.defaultData.Awareness, this.randomAlteration.Awareness); }
        }

        public int Intellect
        {
            get { return GetAttributeFinalValue(this.defaultData.Intellect, this.randomAlteration.Intellect); }
        }


        int GetAttributeFinalValue(int initialVal, ICharacterValueVariety variety)
        {
            // The roll replaces the base value rather than adding to it: a base of 8 with a
            // variety that rolls 11 yields 11, not 19.
            return variety == null? initialVal : variety.RollValue();
        }

        #endregion
    }
}
