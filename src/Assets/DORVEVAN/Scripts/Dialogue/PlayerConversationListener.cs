using UnityEngine;
using PixelCrushers.DialogueSystem;

using Vellezo.Dorvevan.Common.MessagesLogging;

namespace Vellezo.Dorvevan.Dialogue
{
    /// <summary>
    /// This class listens to dialogue. This is used mostly to append messages to those that are read in dialogue
    /// </summary>
    public class PlayerConversationListener : MonoBehaviour
    {
        [SerializeField]
        private NarrationNoticeWriter noticeWriter;

        // UNITY
        private void OnConversationEnd(Transform actor)
        {
        }

        private void OnConversationLine(Subtitle subtitle)
        {
            // Appends pending notices, such as payments, to the line being shown, and writes that
            // line to the message log.
            if (noticeWriter.HasContent) {
                // Adds the line break only when the line has text, so a blank line does not start
                // with an empty row.
                var separator = string.IsNullOrEmpty(subtitle.formattedText.text)
                    ? string.Empty
                    : System.Environment.NewLine;

                subtitle.formattedText.text = subtitle.formattedText.text + separator + noticeWriter.ProduceNotices();
            }

            // Every line is logged, with or without notices, and the log receives the text with
            // notices already appended.
            TextContentLog.FeedMessage(subtitle.formattedText.text);
        }
    }
}
