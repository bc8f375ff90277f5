// Stand-in for the Pixel Crushers common library: UILocalizationManager (only what the game calls).
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace PixelCrushers
{
    public class UILocalizationManager : MonoBehaviour
    {
        public static UILocalizationManager instance { get; private set; }

        [Tooltip("PlayerPrefs key under which the chosen language is kept")]
        public string currentLanguagePlayerPrefsKey = "Language";

        public TextTable textTable;

        /// <summary>The language of the UI texts; it is also the dialogues' language, and it is kept in PlayerPrefs.</summary>
        public string currentLanguage
        {
            get => Localization.Language;
            set
            {
                Localization.Language = value;
                if (!string.IsNullOrEmpty(currentLanguagePlayerPrefsKey))
                {
                    PlayerPrefs.SetString(currentLanguagePlayerPrefsKey, value);
                }
            }
        }

        private void Awake()
        {
            instance = this;
        }
    }
}
