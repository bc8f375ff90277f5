/*
 * Shows eight character attributes as sliders whose range comes from the character limit settings,
 * and switches the fill sprite when a value goes past the top of that range. Awake sets the bounds
 * of every slider first. The setters then write values, and the six attributes that have a fill
 * Image also check for superhuman values. Charisma and intellect have no fill Image, so they only
 * move their slider.
 */
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat.Settings;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class SliderAttributesDisplay : MonoBehaviour, IAttributesDisplay
    {
        [Header("Sliders")]
        [SerializeField] private Slider sldStrength = default;
        [SerializeField] private Slider sldEndurance = default;
        [SerializeField] private Slider sldConstitution = default;
        [SerializeField] private Slider sldQuickness = default;
        [SerializeField] private Slider sldCoordination = default;
        [SerializeField] private Slider sldCharisma = default;
        [SerializeField] private Slider sldAwareness = default;
        [SerializeField] private Slider sldIntellect = default;

        [Header("Fill Image components")]
        [SerializeField] private Image fillStrength = default;
        [SerializeField] private Image fillEndurance = default;
        [SerializeField] private Image fillConstitution = default;
        [SerializeField] private Image fillQuickness = default;
        [SerializeField] private Image fillCoordination = default;
        [SerializeField] private Image fillAwareness = default;

        [Space(5)]
        [SerializeField, Tooltip("Fill sprite used for superhuman values")]
        private Sprite superHumanFill = default;

        [Space(10)]
        [Header("Configuration")]
        [SerializeField] private CharacterLimitsSettings characterLimits = default;



    public void SetStrength(int value) => SetSlider(sldStrength, value, fillStrength);
        public void SetEndurance(int value) => SetSlider(sldEndurance, value, fillEndurance);
        public void SetConstitution(int value) => SetSlider(sldConstitution, value, fillConstitution);
        public void SetQuickness(int value, int valuePlain) => SetSlider(sldQuickness, value, fillQuickness);
        public void SetCoordination(int value) => SetSlider(sldCoordination, value, fillCoordination);
        public void SetCharisma(int value) => SetSlider(sldCharisma, value);
        public void SetAwareness(int value, int valuePlain) => SetSlider(sldAwareness, value, fillAwareness);
        public void SetIntellect(int value) => SetSlider(sldIntellect, value);


        /*
         * UNITY METHODS
         */

        void Awake()
        {
            // All eight sliders take the same bounds from the limit settings.
            InitSlider(sldStrength);
            InitSlider(sldEndurance);
            InitSlider(sldConstitution);
            InitSlider(sldQuickness);
            InitSlider(sldCoordination);
            InitSlider(sldCharisma);
            InitSlider(sldAwareness);
            InitSlider(sldIntellect);
        }


        /* 
         * AUXILIAR SLIDER METHODS
         */
        private void SetSlider(Slider sldAttr, int value) => sldAttr.value = value;
        

        /// <summary>
        /// Compares the raw value, not the slider's stored value. Unity clamps Slider.value to its
        /// range, so with a maximum of 10 a value of 12 shows a full bar, and this check switches
        /// the fill to the superhuman sprite.
        /// </summary>
        private void SetSlider(Slider sldAttr, int value, Image fillAttr) 
        {
            SetSlider(sldAttr, value);

            // Only values above the maximum change the sprite; a value equal to the maximum keeps
            // the normal fill.
            if (value > sldAttr.maxValue)
            {
                fillAttr.overrideSprite = superHumanFill;
            }
        }


        /// <summary>
        /// Runs in Awake. Values set before then would be compared against the bounds stored in the
        /// inspector instead of the limit settings.
        /// </summary>
        private void InitSlider(Slider sldAttr) 
        {
            sldAttr.minValue = characterLimits.MinValue;
            sldAttr.maxValue = characterLimits.MaxValue;
        }

        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {

        }
    }
}
