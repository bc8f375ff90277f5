using System.Collections;
using System.Collections.Generic;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Misc
{
    public class OfferSacrificeMessenger : MonoBehaviour
    {
        [SerializeField]
        private string message;
        [SerializeField]
        private string fullBoostMessage;
        [SerializeField]
        private string partialBoostMessage;
        [SerializeField][Tooltip("Message displayed when the limit of sacrifices per game parts has already been reached.")]
        private string limitReachedMessage;

        [SerializeField]
        private AlteredValueTemplate alteredValueTpl;
        [SerializeField]
        private MoneyMessageTemplate moneyMessageTemplate;

        public void ProduceOutput(bool disbelief, int moodVariation, int cost)
        {
            var translator = TranslationLocator.Translator;
            ICollection<string> fullMessage = new List<string>();

            fullMessage.Add(translator.LocalizeKey(message));

            fullMessage.Add(translator.LocalizeKey(disbelief ? partialBoostMessage : fullBoostMessage));
            
            fullMessage.Add(alteredValueTpl.ComposeMoodMessage(moodVariation, translator));
            
            fullMessage.Add(moneyMessageTemplate.LostMoneyMessage(cost, translator));

            AlertDispatcher.Dispatch(fullMessage);
        }

        public void LimitMessage()
        {
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(limitReachedMessage));
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (partialBoostMessage == string.Empty)
            {
                Debug.LogError("Partial boost message is required");
            }

            if (alteredValueTpl == null)
            {
                Debug.LogError("Altered value message template is required");
            }
            if (moneyMessageTemplate == null)
            {
                Debug.LogError("Money message template is required");
            }

            if (limitReachedMessage == string.Empty)
            {
                Debug.LogError("It's required to specify a message for when the sacrifice offer limit is reached.");
            }
#endif
        }
    }
}
