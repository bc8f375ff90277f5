// Stand-in for the Pixel Crushers Dialogue System: SequencerCommand (only what the game calls).
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public abstract class SequencerCommand : MonoBehaviour
    {
        private string[] parameters = new string[0];

        internal void Initialize(string[] commandParameters)
        {
            parameters = commandParameters;
        }

        protected string GetParameter(int i, string defaultValue = null)
        {
            return i < parameters.Length ? parameters[i] : defaultValue;
        }

        /// <summary>Ends the command: its component goes.</summary>
        protected void Stop()
        {
            Destroy(gameObject);
        }
    }
}
