/*
 * Wires a button so that each click creates a new message log display from a prefab, starts its
 * opening with the title key and the dialogue messages container, and then hands the new instance
 * to a receiver. The receiver is set from outside through SetMessageLogDisplayReceiver and may
 * stay null, in which case the display still opens.
 */
using Vellezo.Dorvevan.Common.MessagesLogging;
using Vellezo.Dorvevan.Common.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Dialogue.Past
{
    /// <summary>
    /// Opens the log of the dialogue texts shown so far, and tells its receiver.
    /// </summary>
    public class TextContentLogDisplayOpener : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Opens the log")]
        private Button btnLogCaller;

        [SerializeField]
        [Tooltip("Log display container")]
        private MessagesLogDisplay logDisplayPrefab;

        [SerializeField]
        [Tooltip("Dialogue log title localization key")]
        private string logTitle;

        [SerializeField]
        [Tooltip("Dialogue log messages container")]
        private TextContentLogMessagesContainer logContainer;

        private IMessageLogDisplayReceiver receiver;

        public void SetMessageLogDisplayReceiver(IMessageLogDisplayReceiver receiver)
        {
            this.receiver = receiver;
        }

        private void Awake()
        {
            // The listener is added in Awake, so btnLogCaller must be assigned before this object
            // wakes.
            btnLogCaller.onClick.AddListener(OpenLog);
        }

        private void OpenLog()
        {
            var instance = Instantiate(logDisplayPrefab);
            // The Open coroutine runs on this opener, so it stops if this object is disabled or
            // destroyed.
            StartCoroutine(instance.Open(logTitle, logContainer));
            // The receiver is told right after the coroutine starts, possibly before the opening
            // has finished.
            receiver?.MessageLogDisplayed(instance);
        }

        private void OnValidate()
        {
        }
    }
}
