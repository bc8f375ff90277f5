/*
 * Lets the player pick a language from the inspector list. Awake adds each language's name as a
 * dropdown option, and Start selects the option matching the localizer's current language. Later
 * selections are mapped back by name to a code, which is passed to the localizer.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Vellezo.Dorvevan.Utils.UIHelper;

namespace Vellezo.Dorvevan.Interface.Localization.UI
{
    [RequireComponent(typeof(Dropdown))]
    public class LocalizationSelectionDropdown : MonoBehaviour
    {
        [SerializeField]
        private List<Language> languages = default;

        private Dropdown cmbLanguages = default;

        private void Awake()
        {
            cmbLanguages = GetComponent<Dropdown>();
            cmbLanguages.AddOptions(languages.Select(l => l.Name).ToList());
        }

        private void Start()
        {
            string currentLangCode = TranslationLocator.Translator.GetCurrentLanguage();
            // No match, an empty code for example, falls back to the first option.
            Language currentLang = languages.FirstOrDefault(l => l.Code == currentLangCode);

            if (currentLang == null)
            {
                cmbLanguages.value = 0; // default to the first supported language
            }
            else
            {
                // FindIndex gives -1 if no option carries that name.
                cmbLanguages.value = cmbLanguages.options.FindIndex(option => option.text == currentLang.Name);
            }

            // The listener is added after the initial value is set, so selecting the current
            // language at start does not call SetLanguage.
            cmbLanguages.onValueChanged.AddListener(SetLanguage);

        }

        private void SetLanguage(int value)
        {
            string langName = cmbLanguages.options[value].text;
            // Matching is by name, so with duplicate names the first language in the list wins.
            Language lang = languages.FirstOrDefault(l => l.Name == langName);

            if(lang == null)
            {
                Debug.LogWarning($"Language \"{langName}\" was selected, but is not recognized");
                if(value != 0)
                {
                    // Setting the value raises onValueChanged again for option 0; when already at
                    // 0, nothing is reassigned.
                    cmbLanguages.value = 0; // default to the first supported language
                }
                return;
            }

            TranslationLocator.Translator.SetLanguage(lang.Code);
        }

        private void OnValidate()
        {
            Validate(languages, nameof(languages), this);
        }
    }
}
