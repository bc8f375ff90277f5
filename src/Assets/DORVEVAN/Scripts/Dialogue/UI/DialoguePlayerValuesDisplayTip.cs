using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Common.Input;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Dialogue.Database;

namespace Vellezo.Dorvevan.Dialogue.UI
{
    /// <summary>
    /// This class will display a tooltip if needed on OnEnable, then fade and destroy itself
    /// </summary>
    public class DialoguePlayerValuesDisplayTip : MonoBehaviour
    {
        /// <summary>
        /// Shows the hint naming the key that opens the player values display, for a limited number
        /// of times per game.
        /// </summary>
        [SerializeField]
        private string tipLocKey;

        [SerializeField]
        [Tooltip("Parameter placeholder in the localization string")]
        private string keyPlaceholder;

        [SerializeField]
        private Text txtTip;

        [SerializeField]
        private SkipDialogueButton skipButton;

        [SerializeField]
        private PlainFader fader;

        [Header("Timing")]
        [SerializeField]
        [Tooltip("Delay before the status of the Skip Button is checked to determine if the tooltip is shown")]
        private float displayInitialDelay;


        [SerializeField]
        [Tooltip("Time the tip should be fully visible")]
        private float keepVisibleTime;

        [Header("Deactivation")]
        [SerializeField]
        [Tooltip("How many times the tip must be displayed for each game")]
        private int timesDisplayed;

        private IKeyCodeContainer keyCodeContainer;


        // PUBLIC
        public void InitKeyCodeContainer(IKeyCodeContainer keyCodeContainer)
        {
            this.keyCodeContainer = keyCodeContainer;

            var tr = TranslationLocator.Translator;
            var labelTemplate = tr.LocalizeKey(tipLocKey);
            // The key name is filled in once here. The tip text is not set until this runs.
            txtTip.text = tr.SetParam(labelTemplate, keyPlaceholder, this.keyCodeContainer.GetKeyName());
        }

        public void OnEnable()
        {
            // Without a key container there is no key to name, so the tip is skipped. This also
            // covers an OnEnable that runs before InitKeyCodeContainer.
            if (keyCodeContainer == null) {
                return;
            }

            StartCoroutine(DisplayTip());
        }

        private void OnDisable()
        {
            // Disabling cancels any fade or wait in progress and hides the tip at once, so it
            // never stays half faded.
            StopAllCoroutines();
            fader.InstantHide();
        }

        private IEnumerator DisplayTip()
        {
            // check whether to display the tooltip
            var dataReader = new DialogueDataReader();
            // The tip stops appearing once the stored count reaches timesDisplayed. A value of 0
            // or less means it never shows.
            if (dataReader.GetTipsShown() >= timesDisplayed) {
                yield break;
            }

            // Delay which may or may not display the tip
            yield return new WaitForSecondsRealtime(displayInitialDelay);

            // whether or not the player can skip dialogue
            if (skipButton.gameObject.activeInHierarchy) {
                // they can, no need to display the tip
                yield break;
            }

            // fade the tooltip in, and wait. Then fade it away
            yield return StartCoroutine(fader.Fade(1));

            // The count goes up only after the fade in finishes, so a tip cut off by disabling
            // during fade in is not counted.
            var dataWriter = new DialogueDataWriter();
            dataWriter.IncrementTipsShown(dataReader);

            yield return new WaitForSecondsRealtime(keepVisibleTime);

            yield return StartCoroutine(fader.Fade(0));
        }

        private void OnValidate()
        {                    
        }
    }
}
