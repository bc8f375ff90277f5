/*
 * Sequencer command that passes its first parameter as the combat base scene name and its second
 * as the combat loader key to the shared combat loader, then ends.
 */
using Vellezo.Dorvevan.Management.CombatLoading;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    public class SequencerCommandLaunchCombat : SequencerCommand
    {

        public void Start()
        {
            string combatBaseSceneName = GetParameter(0);
            string combatLoaderKey = GetParameter(1);

            CombatLoaderLocator.CombatLoader.LoadCombat(combatBaseSceneName, combatLoaderKey);
            Stop();
        }
    }
}
