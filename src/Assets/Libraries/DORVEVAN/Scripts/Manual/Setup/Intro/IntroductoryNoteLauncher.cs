/*
 * Shows a one-time introductory note, made of several alerts, when the object starts. A player
 * preference records that the note has been shown. Each localization key set becomes one alert,
 * whose messages are localized and dispatched with no callback and a minimum display time.
 */
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Class in charge of telling the initiation of a series of events if those events
    /// have never been entered and are seen.
    /// </summary>
    public class IntroductoryNoteLauncher : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Player preference name used to find out if this note should be displayed")]
        private string preferenceName;

        /// <summary>
        /// Each entry produces one alert, and all the keys inside an entry are localized into that
        /// alert's message list.
        /// </summary>
        [SerializeField]
        [Tooltip("Localization keys composing the introductory note")]
        private List<LocalizationKeySet> fullNoteLocKeys;

        [SerializeField]
        private float noteMinimumDisplayTime;

        public void Start()
        {
            // The note is shown when the preference is missing or set to 0. ShowNote then writes
            // 1, so the note appears only once per saved preferences.
            if (!PlayerPrefs.HasKey(preferenceName) || PlayerPrefs.GetInt(preferenceName) == 0)
                ShowNote();
        }

        private void ShowNote()
        {
            ILocalizer translator = TranslationLocator.Translator;

            foreach (var noteLocKeys in fullNoteLocKeys)
            {
                // Localize messages
                List<string> localizedMessages = new List<string>();
                foreach (string messageLocKey in noteLocKeys.LocKeys)
                    localizedMessages.Add(translator.LocalizeKey(messageLocKey));

                // Dispatch alert
                AlertDispatcher.Dispatch(localizedMessages, (UnityAction)null, noteMinimumDisplayTime);
            }
            
            // The flag is saved as soon as the alerts are dispatched, not when the player
            // dismisses them.
            PlayerPrefs.SetInt(preferenceName, 1);
        }

        private void OnValidate()
        {
        }
    }
}
