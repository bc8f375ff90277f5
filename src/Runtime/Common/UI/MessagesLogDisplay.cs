/*
 * Shows a titled, scrollable list of log messages that fades in on opening and fades out and
 * destroys itself on closing. Open localizes the title, activates the object, fills the text
 * container, sets the scrollbar and fades in. Close, started from the close button, fades out,
 * clears the texts and destroys the object, whose OnDestroy raises Closed. Awake deactivates the
 * object, so it stays hidden until Open runs.
 */
using Vellezo.Dorvevan.Common.MessagesLogging;
using Vellezo.Dorvevan.Interface.Localization;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Common.UI
{
    public class MessagesLogDisplay : MonoBehaviour
    {
        [SerializeField, Tooltip("Contains the Text elements for this log")]
        private TextContainer textContainer;
        [SerializeField, Tooltip("Prefab used for the displayed Text elements")]
        private Text txtMessagePrefab;
        [SerializeField, Tooltip("Text containing the display title")]
        private Text txtDisplayTitle;
        [SerializeField, Space(10)]
        private PlainFader fader;

        [SerializeField, Space(10), Tooltip("Closes this display")]
        private Button btnClose;
        [SerializeField, Tooltip("Scroll Rect containing the log messages")]
        private ScrollRect logScrollRect;

        public event EventHandler Closed;

        private bool opening;

        public IEnumerator Open(string titleLocKey, ILogMessagesContainer logContainer)
        {
            opening = true;

            txtDisplayTitle.text = TranslationLocator.Translator.LocalizeKey(titleLocKey);
            
            gameObject.SetActive(true);
            foreach (string message in logContainer.Messages)
                textContainer.AddMessage(txtMessagePrefab, message);

            // The canvases are rebuilt first so the scrollbar accounts for the messages just added
            // before its value is set.
            Canvas.ForceUpdateCanvases();
            logScrollRect.verticalScrollbar.value = 0;

            yield return fader.Fade(1);
            opening = false;
        }

        public IEnumerator Close()
        {
            // A close requested while opening is still in progress is ignored rather than queued.
            if (opening) yield break;

            yield return fader.Fade(0);

            textContainer.Clear();
            Destroy(gameObject);
        }

        private void Awake()
        {
            opening = false;
            gameObject.SetActive(false);
            btnClose.onClick.AddListener(CloseRequest);
        }

        private void OnDestroy()
        {
            Closed?.Invoke(this, null);
        }

        private void CloseRequest()
        {
            StartCoroutine(Close());
        }

        private void OnValidate()
        {
        }
    }
}
