using UnityEngine;
using PixelCrushers.DialogueSystem;

namespace Vellezo.Dorvevan.Dialogue
{
    /// <summary>
    /// Wraps one Dialogue System conversation so that scenes and scripts can start it by asset
    /// reference instead of by title.
    /// </summary>
    [CreateAssetMenu(fileName = "Narration", menuName = "Dorvevan/Narration")]
    public class Narration : ScriptableObject
    {
        [ConversationPopup]
        [SerializeField]
        private string conversation;

        // PUBLIC
        /// <summary>
        /// Asks the Dialogue Manager to start this specific Narration
        /// </summary>
        public void StartNarration()
        {
            // The conversation is started by its stored title, so renaming the conversation in the
            // database requires selecting it again here.
            DialogueManager.StartConversation(conversation);
        }

        public string ConversationName => conversation;


        // UNITY
        private void OnValidate()
        {
        }
    }
}
