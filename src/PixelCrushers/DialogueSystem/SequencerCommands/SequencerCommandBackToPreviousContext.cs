/*
 * Sequencer command that asks the game context overseer to return to the previous context, then
 * ends immediately.
 */
using Vellezo.Dorvevan.Management;
using UnityEngine;


namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    public class SequencerCommandBackToPreviousContext : SequencerCommand
    {
        public void Start()
        {
            GameManagementLocator.GameContextOverseer.BackToPreviousContext();
            Stop();
        }
    }
}
