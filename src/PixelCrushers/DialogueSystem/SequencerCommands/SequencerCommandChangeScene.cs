/*
 * Sequencer command that asks the shared scene changer to load the scene named by its first
 * parameter, then ends right after the request.
 */
using Vellezo.Dorvevan.Management;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    /// <summary>
    /// Transations to a different scene.
    /// </summary>
    public class SequencerCommandChangeScene : SequencerCommand
    {
        public void Start()
        {
            string sceneName = GetParameter(0);

            GameManagementLocator.SceneChanger.LoadScene(sceneName);
            Stop();
        }
    }
}
