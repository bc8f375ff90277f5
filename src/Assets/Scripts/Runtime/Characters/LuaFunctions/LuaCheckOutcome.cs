/*
 * Exposes two Dialogue System Lua functions that turn a trait id into a colored rich-text snippet
 * for check feedback. They are registered in OnEnable and removed in OnDisable, so Lua can call
 * them only while this component is enabled. Both entry points pass into one builder that
 * localizes the trait name, wraps it in a color tag and inserts it into a serialized format
 * template.
 */
using System;
using Vellezo.Dorvevan.Characters.LuaFunctions.Data;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.LuaFunctions {
    public class LuaCheckOutcome : MonoBehaviour {
        [SerializeField, Tooltip("Template text for a single element of a check " +
                                 " outcome")]
        private string checkComponentTemplate;

        [SerializeField, Tooltip("Default color of a single element in a check " +
                                 "outcome")]
        private Color maxWeightColor;

        [SerializeField]
        private TraitNamesSet traitNamesRetriever;


        private void OnEnable() {
            // The lambda with placeholder arguments is never run; it only picks out the method to
            // bind to the Lua name.
            Lua.RegisterFunction("CheckFeedback", 
                                 this, 
                                 SymbolExtensions.GetMethodInfo(() =>
                                     CheckOutcomeComponent(string.Empty)));


            Lua.RegisterFunction("CheckFeedbackWgt",
                                 this,
                                 SymbolExtensions.GetMethodInfo(() =>
                                     CheckOutcomeWeightedComponent(string.Empty, 0)));
        }
        

        private void OnDisable() {
            // Names must match those registered in OnEnable, or the Lua functions stay bound after
            // disabling.
            Lua.UnregisterFunction("CheckFeedback");
            Lua.UnregisterFunction("CheckFeedbackWgt"); 
        }


        private string CheckOutcomeComponent(string checkedTraitId) {
            return BuildCheckOutcomeComponent(checkedTraitId, maxWeightColor);
        }
        

        private string CheckOutcomeWeightedComponent(string checkedTraitId, double weight) {
            // Unity scales all four channels, alpha included, so weight 0.5 on (1,1,1,1) gives
            // (0.5,0.5,0.5,0.5), a dimmer and more transparent tint.
            Color wgtColor = maxWeightColor * (float) weight;
            return BuildCheckOutcomeComponent(checkedTraitId, wgtColor);
        }


        /// <summary>
        /// The template is used with string.Format, so the colored name appears only where it holds
        /// a {0} placeholder.
        /// </summary>
        private string BuildCheckOutcomeComponent(string checkedTraitId, Color color) {
            string textualisedTraitName;
            try {
                // Get its name.
                var nameKey = 
                    traitNamesRetriever.GetTraitLocalizationKey(checkedTraitId);
                // Turn it into a localized string.
                textualisedTraitName = TranslationLocator.Translator.LocalizeKey(nameKey);
            } catch (Exception e) {
                 Debug.LogWarning("Trait name not found for " + checkedTraitId +
                                    ". Details: " + e.Message);
                 // A failed lookup or translation still yields a snippet, with a placeholder name,
                 // instead of breaking the dialogue line.
                 textualisedTraitName = "???";
            }
            
            // Build and return rich text snippet for this particular outcome component.
            return string.Format(checkComponentTemplate, 
                                 UIHelper.RichTextEncloseColorTag(
                                     textualisedTraitName, 
                                     color));
        }


        private void OnValidate() {
        }
    }
}
