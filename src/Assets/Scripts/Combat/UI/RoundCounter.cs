/*
 * Shows a round number by fading it in through a PlainFader, then calls back once it is visible.
 * SetRoundNum runs the sequence as a coroutine on this behaviour.
 */
using System;
using System.Collections;
using Vellezo.Dorvevan.Common.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI
{
    /// <summary>
    /// Displays the number of the round starting
    /// </summary>
    public class RoundCounter : MonoBehaviour
    {
        [SerializeField, Tooltip("Text holding the round number")]
        private Text txtRound;

        [SerializeField, Tooltip("Fader of the round number")]
        private PlainFader fader;

        public void SetRoundNum(string roundNum, bool roundEmpty, Action callback)
        {
            StartCoroutine(ShowRound(roundNum, roundEmpty, callback));
        }

        public void Hide()
        {
            fader.InstantHide();
        }

        private IEnumerator ShowRound(string roundNum, bool roundEmpty, Action callback)
        {
            // When roundEmpty is true, the fade-out is skipped and the text is swapped at once.
            if (!roundEmpty)
            {
                // the number of the round just played fades out first
                yield return StartCoroutine(fader.Fade(0f));
            }

            txtRound.text = roundNum;
            yield return StartCoroutine(fader.Fade(1f));

            // The callback runs only after the fade-in ends; it must not be null, and it never
            // runs if this object is disabled first.
            callback();
        }
    }
}
