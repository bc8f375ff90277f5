/*
 * Builds short summaries of a mood or opinion change: a localized name, a space and a signed
 * number. GetMoodMessage localizes the mood name directly, while GetOpinionMessage fills
 * opinionTypePlaceholder in a localized template with the localized opinion name. Both then pass
 * the name to GetMessage, which appends the quantity formatted by GetQuantityMessagePart.
 */
using System.Text;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Dialogue.Messages
{
    /// <summary>
    /// Template for the message that should serve to inform the player about changes on a specific
    /// mood or opinion of a hero.
    /// </summary>
    public class CondensedMessageTemplate : ScriptableObject
    {
        [SerializeField, Tooltip("Localization key of the mood stat name")]
        private string moodName;
        [SerializeField, Tooltip("Localization key of the opinion name template string")]
        private string opinionNameTemplate;
        [SerializeField, Tooltip("Placeholder of the opinion specific type")]
        private string opinionTypePlaceholder;


        public string GetMoodMessage(int alterationQuantity, ILocalizer translator)
        {
            return GetMessage(translator.LocalizeKey(moodName), alterationQuantity);
        }

        public string GetOpinionMessage(string opinionNameLocalizationKey, int alterationQuantity, ILocalizer translator)
        {
            string opinionName = translator.LocalizeKey(opinionNameLocalizationKey);
            string template = translator.LocalizeKey(opinionNameTemplate);
            string specificOpinionName = translator.SetParam(template, opinionTypePlaceholder, opinionName);

            return GetMessage(specificOpinionName, alterationQuantity);
        }

        private string GetMessage(string localizedName, int quantity)
        {
            // Unlike AlteredValueTemplate, the result is not decorated and the number keeps its
            // sign.
            StringBuilder messageBuilder = new StringBuilder(localizedName);
            messageBuilder.Append(" ");
            messageBuilder.Append(GetQuantityMessagePart(quantity));

            return messageBuilder.ToString();
        }
        /// <summary>
        /// Negative numbers already carry a minus sign from ToString, so a plus is added only
        /// otherwise: 4 gives "+4", -2 gives "-2" and 0 gives "+0".
        /// </summary>
        private string GetQuantityMessagePart(int quantity)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(quantity < 0 ? string.Empty : "+");
            builder.Append(quantity.ToString());

            return builder.ToString();
        }
    }

}
