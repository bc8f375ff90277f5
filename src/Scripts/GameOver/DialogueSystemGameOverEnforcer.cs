using PixelCrushers.DialogueSystem;

namespace Vellezo.Dorvevan.GameOver
{
    /// <summary>
    /// Implementation of <code>IGameOverEnforcer</code> that stops the current <code>DialogueManager</code>, thus closing all dialogues.
    /// </summary>
    public class DialogueSystemGameOverEnforcer : IGameOverEnforcer
    {
        public void Enforce()
        {
            // Stops only a running conversation; with none active, Enforce does nothing.
            if (DialogueManager.IsConversationActive)
            {
                DialogueManager.StopConversation();
            }
        }
    }
}
