/*
 * A ScriptableObject asset, created from the Dorvevan/Character/Attributes menu, that supplies
 * fixed attribute values edited in the inspector to any consumer of IAttributesInitializer. The
 * class has no setters, so the values cannot change at runtime through this type.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Attributes
{
    [CreateAssetMenu(fileName = "CharAttributes", menuName = "Dorvevan/Character/Attributes")]
    public class DataAttributesInitializer : ScriptableObject, IAttributesInitializer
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


        #region IAttributesInitializer implementation

        /// <summary>
        /// All eight getters return the serialized ints as stored, with no range checks, so zero or
        /// negative values pass straight through to whatever reads them.
        /// </summary>
        public int Strength
        {
            get { return this.strength; }
        }

        public int Endurance
        {
            get { return this.endurance; }
        }

        public int Constitution
        {
            get { return this.constitution; }
        }

        public int Quickness
        {
            get { return this.quickness; }
        }

        public int Coordination
        {
            get { return this.coordination; }
        }

        public int Charisma
        {
            get { return this.charisma; }
        }

        public int Awareness
        {
            get { return this.awareness; }
        }

        public int Intellect
        {
            get { return this.intellect; }
        }

        #endregion
    }
}
