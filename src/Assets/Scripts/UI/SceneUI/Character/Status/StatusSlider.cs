/*
 * Displays a status on a slider with a localized name; the name arrives as a localization key and
 * is translated through the global translator.
 */
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Status
{
    /// <summary>
    /// Shows a named status value of a character on a slider.
    /// </summary>
    public class StatusSlider : MonoBehaviour
    {
        [SerializeField, Tooltip("Slider showing the status value")]
        private Slider slider = default;

        [SerializeField, Tooltip("Text field containing the status name")]
        private Text txtName = default;

        /// <summary>
        /// Call this before SetValue, because a Unity slider clamps its value to this range: with a
        /// range of 0 to 10, SetValue(12) shows 10.
        /// </summary>
        public void InitBoundaries(float minValue, float maxValue)
        {
            slider.minValue = minValue;
            slider.maxValue = maxValue;
        }

        public void SetName(string nameLocKey) =>
            txtName.text = TranslationLocator.Translator.LocalizeKey(nameLocKey);

        public void SetValue(float value) => slider.value = value;
    }
}
