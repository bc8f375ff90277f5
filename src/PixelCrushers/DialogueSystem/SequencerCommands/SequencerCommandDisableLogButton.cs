/*
 * Sequencer command that hides the open-log button through the MainDialoguePanel's show controller
 * on the object tagged SequencerTags.MAIN_DIALOGUE_TAG, then ends at once.
 */
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Dialogue.Extentions;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    /// <summary>
    /// Sequencer command which disables access to dialogue log.
    /// </summary>
    public class SequencerCommandDisableLogButton : SequencerCommand
    {

        public void Start()
        {
            MainDialoguePanel mainDialogueWndw = GameObject.FindGameObjectWithTag(SequencerTags.MAIN_DIALOGUE_TAG)
                .GetComponent<MainDialoguePanel>();
            mainDialogueWndw.OpenLogButtonShowController.Hide();
            Stop();
        }

    }

}
