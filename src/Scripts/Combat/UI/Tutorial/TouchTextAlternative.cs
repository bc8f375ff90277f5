/*
 * Swaps a serialized UI Text's contents for a localized string, found by a configured key,
 * whenever SetAlternative is called.
 */
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Combat.UI.Tutorial
{
    public class TouchTextAlternative: MonoBehaviour
    {
        [SerializeField]
        private Text txtWithAlternative = default;
        [SerializeField]
        private string alternateTextLocKey = default;

        public void SetAlternative()
        {
            // The lookup runs on each call and overwrites the earlier text.
            txtWithAlternative.text = TranslationLocator.Translator.LocalizeKey(alternateTextLocKey);
        }
    }
}
