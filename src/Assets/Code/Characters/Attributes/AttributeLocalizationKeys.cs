/*
 * Holds one string per character attribute on a ScriptableObject asset and exposes each through a
 * read-only property. The values are set in the Unity inspector, where each serialized field
 * carries a tooltip, and are only read at runtime. Nothing in the class writes them, so changing a
 * string means editing the asset itself.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Attributes
{
    public class AttributeLocalizationKeys : ScriptableObject
    {
        [Tooltip("Strength name")]
        [SerializeField]
        string strength;

        [Tooltip("Endurance name")]
        [SerializeField]
        string endurance;

        [Tooltip("Constitution name")]
        [SerializeField]
        string constitution;

        [Tooltip("Quickness name")]
        [SerializeField]
        string quickness;

        [Tooltip("Coordination name")]
        [SerializeField]
        string coordination;

        [Tooltip("Charisma name")]
        [SerializeField]
        string charisma;

        [Tooltip("Awareness name")]
        [SerializeField]
        string awareness;

        [Tooltip("Intellect name")]
        [SerializeField]
        string intellect;


        #region Attributes names

        /// <summary>
        /// Each getter returns its serialized string unchanged, with no fallback or lookup, so an
        /// unset field reaches callers exactly as Unity stored it.
        /// </summary>
        public string Strength
        {
            get { return this.strength; }
        }

        public string Endurance
        {
            get { return this.endurance; }
        }

        public string Constitution
        {
            get { return this.constitution; }
        }

        public string Quickness
        {
            get { return this.quickness; }
        }

        public string Coordination
        {
            get { return this.coordination; }
        }

        public string Charisma
        {
            get { return this.charisma; }
        }

        public string Awareness
        {
            get { return this.awareness; }
        }

        public string Intellect
        {
            get { return this.intellect; }
        }

        #endregion
    }
}
