/*
 * Builds localized notices for money that is gained, lost or received as regular pay. Each public
 * method passes its own localization key to MoneyMessage. MoneyMessage localizes that template,
 * fills in the quantity, picks the singular or plural currency name and passes the text to the
 * embellisher for decoration.
 */
using UnityEngine;

using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Dialogue.Messages
{
    public class MoneyMessageTemplate : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Plural currency name. No need for localization")]
        private string currencyPlural;

        [SerializeField]
        [Tooltip("Singular currency name. No need for localization")]
        private string currencySingular;

        [SerializeField]
        [Tooltip("Localization key to use representing the message to use when gaining money")]
        private string gainedTemplate;

        [SerializeField]
        [Tooltip("Localization key representing the message to use when losing money")]
        private string lostTemplate;

        [SerializeField]
        [Tooltip("Localization key for the regular pay message")]
        private string regularPayTemplate;

        /// <summary>
        /// Token in the localized template that is handed to SetParam to receive the quantity.
        /// </summary>
        [SerializeField]
        private string quantityPlaceholder;

        [SerializeField]
        private string currencyPlaceholder;

        [Space(10)]
        [SerializeField]
        [Tooltip("Decorates messages to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher;


        // PUBLIC
        public string GainedMoneyMessage(int qty, ILocalizer translator)
        {
            return MoneyMessage(gainedTemplate, qty, translator);
        }

        public string LostMoneyMessage(int qty, ILocalizer translator)
        {
            return MoneyMessage(lostTemplate, qty, translator);
        }

        public string RegularPayMessage(int qty, ILocalizer translator)
        {
            return MoneyMessage(regularPayTemplate, qty, translator);
        }

        // PRIVATE
        private string MoneyMessage(string messageTemplateKey, int qty, ILocalizer translator)
        {
            string referenceText = translator.LocalizeKey(messageTemplateKey);
            referenceText = LocalizationUtils.SetParam(referenceText, quantityPlaceholder, qty);

            // Only a quantity of exactly 1 takes the singular name. Zero, negative amounts and
            // amounts of 2 or more all take the plural, so qty 0 yields the plural name.
            if (qty != 1) {
                referenceText = LocalizationUtils.SetParam(referenceText, currencyPlaceholder, currencyPlural);
            } else {
                referenceText = LocalizationUtils.SetParam(referenceText, currencyPlaceholder, currencySingular);
            }

            // noticeEmbellisher is dereferenced on every call, so it must be assigned in the
            // inspector.
            return noticeEmbellisher.DecorateText(referenceText);
        }



        // UNITY
        private void OnValidate()
        {                    
        }
    }
}
