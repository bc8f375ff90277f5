/*
 * Sequencer command that finds the object tagged SequencerTags.MAIN_DIALOGUE_TAG, asks its
 * DialogueJukebox to play battle music and ends at once through Stop.
 */
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Dialogue.Extentions;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{

    /// <summary>
    /// Plays combat music.
    /// </summary>
    public class SequencerCommandActionMusic : SequencerCommand
    {

        public void Start()
        {
            DialogueJukebox dialogueJukebox = GameObject.FindGameObjectWithTag(SequencerTags.MAIN_DIALOGUE_TAG).GetComponent<DialogueJukebox>();
            dialogueJukebox.PlayBattleMusic();
            Stop();
        }

    }

}
