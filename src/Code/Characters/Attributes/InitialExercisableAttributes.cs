/*
 * Takes a snapshot of the eight values from an IAttributesInitializer when constructed and keeps
 * its own copies. Later changes to the source are not seen here until OverrideValues copies them
 * again. Every setter is private, so SetValues is the only path that changes the stored numbers.
 */
namespace Vellezo.Dorvevan.Characters.Attributes
{
    /// <summary>
    /// Stores the values of each attribute in the character's behaviour.
    /// When the values are used, they can be randomized by the character's prefab.
    /// The original values are stored here, in order to process them again at new game reload.
    /// </summary>
    public class InitialExercisableAttributes
    {
        int strength;

        int endurance;

        int constitution;

        int quickness;

        int coordination;

        int charisma;
        
        int awareness;

        int intellect;


        /// <summary>
        /// A null initializer throws NullReferenceException on the first property read inside
        /// SetValues.
        /// </summary>
        public InitialExercisableAttributes(IAttributesInitializer initializer)
        {
            SetValues(initializer);
        }


        public int Strength
        {
            get { return this.strength; }
            private set { this.strength = value; }
        }

        public int Endurance
        {
            get { return this.endurance; }
            private set { this.endurance = value; }
        }

        public int Constitution
        {
            get { return this.constitution; }
            private set { this.constitution = value; }
        }

        public int Coordination
        {
            get { return this.coordination; }
            private set { this.coordination = value; }
        }

        public int Quickness
        {
            get { return this.quickness; }
            private set { this.quickness = value; }
        }

        public int Charisma
        {
            get { return this.charisma; }
            private set { this.charisma = value; }
        }

        public int Awareness
        {
            get { return this.awareness; }
            private set { this.awareness = value; }
        }

        public int Intellect
        {
            get { return this.intellect; }
            private set { this.intellect = value; }
        }

        public void OverrideValues(IAttributesInitializer initializer)
        {
            SetValues(initializer);
        }


        /// <summary>
        /// Reads each initializer property exactly once. If the source is a
        /// RandomAttributesSynthesizer, which rolls on every read, this freezes the single roll
        /// taken here, so re-reading the snapshot always gives the same numbers.
        /// </summary>
        void SetValues(IAttributesInitializer initializer)
        {
            this.Strength = initializer.Strength;
            this.Endurance = initializer.Endurance;
            this.Constitution = initializer.Constitution;
            this.Coordination = initializer.Coordination;
            this.Quickness = initializer.Quickness;
            this.Charisma = initializer.Charisma;
            this.Awareness = initializer.Awareness;
            this.Intellect = initializer.Intellect;
        }
    }
}
