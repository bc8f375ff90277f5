/*
 * Sequencer command that turns on skipping of the current dialogue through the SkipDialogueButton
 * of the MainDialoguePanel on the object tagged SequencerTags.MAIN_DIALOGUE_TAG.
 */
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Dialogue.Extentions;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    /// <summary>
    /// Sequencer command to allow skipping the current dialogue.
    /// </summary>
    public class SequencerCommandAllowSkipping : SequencerCommand
    {

        public void Start()
        {
            MainDialoguePanel mainDialogueWndw = GameObject.FindGameObjectWithTag(SequencerTags.MAIN_DIALOGUE_TAG)
                .GetComponent<MainDialoguePanel>();
            mainDialogueWndw.SkipDialogueButton.EnableSkip();
            // Stop ends the command inside Start, so the sequence does not wait on it.
            Stop();
        }

    }

}
