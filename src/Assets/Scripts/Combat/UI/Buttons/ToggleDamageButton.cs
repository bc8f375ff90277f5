using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Common.Textual;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Combat.UI.Buttons
{
    /// <summary>
    /// Button used to toggle between the body part names and the bp damages.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ToggleDamageButton : MonoBehaviour, ISubChoiceButton
    {
        /// <summary>
        /// Builds the emphasized damage text display
        /// </summary>
        [SerializeField]
        private EmphasizedTextBuilder damageTextBuilder;

        /// <summary>
        /// The toggle button
        /// </summary>
        private Button btnToggle;

        /// <summary>
        /// Initialized translator
        /// </summary>
        private ILocalizer translator;

        /// <summary>
        /// Maps the action buttons to their BP type
        /// </summary>
        private Dictionary<BodyPartType, ActionButton> bpButtonAssociation;
        /// <summary>
        /// Function called to display damages or names
        /// </summary>
        private Func<BodyPartType, string> bpDisplay;

        /// <summary>
        /// Initializes the bp button association with the toggle
        /// </summary>
        /// <param name="bpButtonAssociation">BPType to button association</param>
        public void InitAssociation(Dictionary<BodyPartType, ActionButton> bpButtonAssociation)
        {
            // Keeps the caller's dictionary by reference, so later changes made by the caller show
            // up on the next toggle. It must be set before the first click, or Toggle throws on a
            // null dictionary.
            this.bpButtonAssociation = bpButtonAssociation;
        }

        /// <summary>
        /// Removes this button
        /// </summary>
        public void Remove()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Earlier start
        /// </summary>
        private void Awake()
        {
            btnToggle = GetComponent<Button>();
            btnToggle.onClick.AddListener(Toggle);
            // The translator is read once, so a translator swapped in the locator later is not
            // picked up.
            translator = Dorvevan.Interface.Localization.TranslationLocator.Translator;
            // Starts in name mode, so the first click switches every label to damages.
            bpDisplay = MakeNameString;
        }

        /// <summary>
        /// Toggles between the body part names and the damage string
        /// </summary>
        private void Toggle()
        {
            // Delegates made from the same instance method and target compare equal. That makes
            // this check work even though each assignment creates a new delegate.
            if (bpDisplay == MakeNameString)
            {
                bpDisplay = MakeDamageString;
            }
            else
            {
                bpDisplay = MakeNameString;
            }

            // Changes the label of every body part button
            foreach (KeyValuePair<BodyPartType, ActionButton> pair in bpButtonAssociation)
            {
                // Labels go through ActionButton.SetLabel, so each one is also cut to that
                // button's maxLabelLength.
                pair.Value.SetLabel(bpDisplay(pair.Key));
            }
        }

        /// <summary>
        /// Makes the emphasized damage string.
        /// </summary>
        /// <param name="bp">The body part type</param>
        /// <returns>The emphasized string</returns>
        private string MakeDamageString(BodyPartType bp)
        {
            // Shows the body part's DamageMultiplier in readable form, wrapped by the emphasis
            // builder.
            return damageTextBuilder.EmphasizeText(Dorvevan.Utils.ReadableValue.ReadableGenericVal(bp.DamageMultiplier));
        }

        /// <summary>
        /// Returnsa string with the body part localized name.
        /// </summary>
        /// <param name="bp">The body part type</param>
        /// <returns>The localized name</returns>
        private string MakeNameString(BodyPartType bp)
        {
            return bp.GetLocalizedBodyPartName(translator);
        }
        
        private void OnValidate()
        {
            
        }
    }
}
