/*
 * A plain serializable IAttributesInitializer holding eight attribute ints. Because of
 * [Serializable] and its serialized private fields, it can live as a field that Unity shows in the
 * inspector, and it can also be built in code through its constructor. After construction the
 * values are fixed, since every setter is private.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Attributes
{
    [Serializable]
    public class SimpleAttributesInitializer : IAttributesInitializer
    {
        [SerializeField]
        int strength;

        [SerializeField]
        int endurance;

        [SerializeField]
        int constitution;

        [SerializeField]
        int quickness;

        [SerializeField]
        int coordination;

        [SerializeField]
        int charisma;

        [SerializeField]
        int awareness;

        [SerializeField]
        int intellect;


        /// <summary>
        /// Arguments are positional in the order strength, endurance, constitution, quickness,
        /// coordination, charisma, awareness, intellect. All of them are int, so swapping two still
        /// compiles, and callers must follow this order exactly.
        /// </summary>
        public SimpleAttributesInitializer(int strength, int endurance,
			int constitution, int quickness, int coordination, 
			int charisma, int awareness, int intellect)
        {
            this.Strength = strength;
            this.Endurance = endurance;
            this.Constitution = constitution;
            this.Quickness = quickness;
            this.Coordination = coordination;
            this.Charisma = charisma;
            this.Awareness = awareness;
            this.Intellect = intellect;
        }


        #region IAttributesInitializer implementation

        /// <summary>
        /// These properties are backed by the serialized fields, so values that Unity loads from
        /// the inspector show up here without the constructor ever running.
        /// </summary>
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

        public int Quickness
        {
            get { return this.quickness; }
            private set { this.quickness = value; }
        }

        public int Coordination
        {
            get { return this.coordination; }
            private set { this.coordination = value; }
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

        #endregion
    }
}
