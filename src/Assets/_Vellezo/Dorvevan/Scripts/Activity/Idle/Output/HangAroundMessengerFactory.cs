using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle.Output
{
    public class HangAroundMessengerFactory : MonoBehaviour
    {
        [SerializeField][Tooltip("Output message to display")]
        private string message;

        [SerializeField][Tooltip("Value alteration messages template")]
        private AlteredValueTemplate alteredValueMessageTpl;

        public HangAroundMessenger MakeMessenger()
        {
            return new HangAroundMessenger(message, alteredValueMessageTpl);
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (message == string.Empty)
            {
                Debug.LogError("Message is required!");
            }

            if (alteredValueMessageTpl == null)
            {
                Debug.LogError("Altered value message template is required!");
            }
#endif
        }
    }
}
