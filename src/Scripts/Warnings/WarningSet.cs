/*
 * Stores two localization keys in a ScriptableObject asset and translates one of them on every
 * request rather than caching the result.
 */
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    public class WarningSet : ScriptableObject
    {
        [SerializeField]
        private string invalidMovement;

        [SerializeField]
        private string ambush;

        public string GetInvalidMovementText()
        {
            return GetTranslation(invalidMovement);
        }

        public string GetAmbushText()
        {
            return GetTranslation(ambush);
        }

        /// <summary>
        /// Both getters pass their serialized key through here, so each lookup goes to
        /// TranslationLocator.Translator at call time.
        /// </summary>
        private string GetTranslation(string localizationKey)
        {
            return TranslationLocator.Translator.LocalizeKey(localizationKey);
        }

        private void OnValidate()
        {
        }
    }
}
