/*
 * Copies a character's attribute values into the display component on the same object, which is
 * looked up once in Awake.
 */
namespace Vellezo.Dorvevan.Characters.UI
{
    using UnityEngine;

    [RequireComponent(typeof(IAttributesDisplay))]
    public class AttributesDisplayContainer : MonoBehaviour
    {
        private IAttributesDisplay attrDisplay;



        /// <summary>
        /// Needs Awake to have cached attrDisplay first. Awareness and quickness also pass their
        /// plain values alongside the main ones.
        /// </summary>
        public void Refresh(Attributes.IAttributeSet attributes)
        {
            this.attrDisplay.SetAwareness(attributes.Awareness, attributes.AwarenessPlain);
            this.attrDisplay.SetCharisma(attributes.Charisma);
            this.attrDisplay.SetConstitution(attributes.Constitution);
            this.attrDisplay.SetCoordination(attributes.Coordination);
            this.attrDisplay.SetEndurance(attributes.Endurance);
            this.attrDisplay.SetIntellect(attributes.Intellect);
            this.attrDisplay.SetQuickness(attributes.Quickness, attributes.QuicknessPlain);
            this.attrDisplay.SetStrength(attributes.Strength);
        }

        /// <summary>
        /// Caches the first component on this object that implements the display interface.
        /// </summary>
        private void Awake() => this.attrDisplay = this.GetComponent<IAttributesDisplay>();
    }
}
