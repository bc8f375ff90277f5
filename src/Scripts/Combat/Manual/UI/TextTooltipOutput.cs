/*
 * Shows tooltip text in a Unity UI Text. The text starts as the localized mainText, PublishTooltip
 * replaces it with the given message, and Clear restores the localized mainText.
 */
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Tooltip display based on Unity's UI component of Text.
    /// </summary>
    public class TextTooltipOutput : MonoBehaviour, ITooltipOutput
    {
        [SerializeField]
        private Text txtTooltipContainer;

        /// <summary>
        /// A localization key, localized each time the text is reset.
        /// </summary>
        [SerializeField]
        [Tooltip("Text shown when no other tooltip is displayed")]
        private string mainText;

        public void Clear()
        {
            ResetText();
        }

        /// <summary>
        /// Writes the message as given; callers must localize it first.
        /// </summary>
        public void PublishTooltip(string tooltipMessage)
        {
            txtTooltipContainer.text = tooltipMessage;
        }


        // ---- LIFECYCLE ----

        private void Awake()
        {
            ResetText();
        }


        // ---- INTERNAL ----

        private void ResetText()
        {
            // Looks up the localization each time, so a reset uses the current language.
            txtTooltipContainer.text = TranslationLocator.Translator.LocalizeKey(mainText);
        }


        // ---- HELPERS ----

        void OnValidate()
        {
        }
    }
}
