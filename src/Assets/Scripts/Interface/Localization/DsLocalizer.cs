/*
 * Implements the localizer with Dialogue System: it reads the active language from Dialogue
 * System, looks keys up in a serialized text table for that language, and passes parameter
 * substitution to the LocalizationUtils string extensions.
 */
using PixelCrushers;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using static Vellezo.Dorvevan.Utils.LocalizationUtils;

namespace Vellezo.Dorvevan.Interface.Localization
{
    public class DsLocalizer : MonoBehaviour, ILocalizer
    {
        [SerializeField]
        private TextTable localizedText = default;

        public string GetCurrentLanguage()
        {
            return PixelCrushers.DialogueSystem.Localization.Language;
        }

        public string LocalizeKey(string key)
        {
            // The language is read on each call rather than cached, so lookups follow whatever
            // language is current at that moment.
            return localizedText.GetFieldTextForLanguage(key, GetCurrentLanguage());
        }

        public void SetLanguage(string langCode)
        {
            DialogueManager.SetLanguage(langCode);
        }

        public string SetParam(string text, string paramName, string value)
        {
            // Resolves to the string extension imported through the static using of
            // LocalizationUtils.
            return text.SetParam(paramName, value);
        }

        public string SetParam(string text, string paramName, int value)
        {
            return text.SetParam(paramName, value);
        }

        private void OnValidate()
        {
            // Passes the table, its field name and this component to UIHelper.Validate when the
            // inspector value changes.
            Utils.UIHelper.Validate(localizedText, nameof(localizedText), this);
        }
    }
}
