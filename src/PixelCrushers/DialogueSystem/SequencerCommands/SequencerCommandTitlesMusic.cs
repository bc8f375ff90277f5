/*
 * Sequencer command that finds the object tagged SequencerTags.MAIN_DIALOGUE_TAG, asks its
 * DialogueJukebox to play the titles music and ends at once through Stop.
 */
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Dialogue.Extentions;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    /// <summary>
    /// Plays dialogue music.
    /// </summary>
    public class SequencerCommandTitlesMusic : SequencerCommand
    {
        public void Start()
        {
            DialogueJukebox dialogueJukebox = GameObject.FindGameObjectWithTag(SequencerTags.MAIN_DIALOGUE_TAG).GetComponent<DialogueJukebox>();
            dialogueJukebox.PlayTitlesMusic();
            Stop();
        }
    }

}
