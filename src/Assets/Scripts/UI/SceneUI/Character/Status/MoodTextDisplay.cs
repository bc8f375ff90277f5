using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Status
{
    /// <summary>
    /// Shows the description MoodController gives for a mood value.
    /// </summary>
    public class MoodTextDisplay : MonoBehaviour
    {
        [SerializeField] private MoodController moodController = default;

        [SerializeField, Tooltip("Text field containing the current Mood level description")]
        private Text txtMoodDescription = default;


        /// <summary>
        /// The translator is fetched on every call, so each update uses the current one.
        /// </summary>
        public void SetMoodText(int mood) =>
            txtMoodDescription.text = moodController.GetMoodDescription(mood, TranslationLocator.Translator);


        /*
         * UNITY METHODS
         */
        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {

        }
    }
}
