using Vellezo.Dorvevan.Dialogue.Messages;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle.Output
{
    public class PlayMessengerFactory : MonoBehaviour
    {
        [SerializeField][Tooltip("Output message to display")]
        private string message;

        [SerializeField][Tooltip("Value alteration messages template")]
        private AlteredValueTemplate alteredValueMessageTpl;

        [SerializeField][Tooltip("Money change messages template")]
        private MoneyMessageTemplate moneyMessageTemplate;

        public PlayMessenger MakeMessenger()
        {
            return new PlayMessenger(message, alteredValueMessageTpl, moneyMessageTemplate);
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (string.Empty.Equals(message))
            {
                Debug.LogError("Message is required!");
            }

            if (alteredValueMessageTpl == null)
            {
                Debug.LogError("Altered value message template is required!");
            }

            if (moneyMessageTemplate == null)
            {
                Debug.LogError("Money message template is required!");
            }
#endif
        }
    }
}
