/*
 * Localizes a serialized list of message keys and sends the results to the alert dispatcher,
 * either as one dispatch per message or as a single batch.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Common
{ // Sets off a series of alerts
    public class AlertSet : MonoBehaviour
    {
        [SerializeField]
        private string[] alertMessages;

        /// <summary>
        /// Dispatches in array order, one call per key. The localizer is fetched once per call and
        /// used for every key.
        /// </summary>
        public void DisplayMessages()
        {
            ILocalizer localizer = TranslationLocator.Translator;
            foreach (string messageKey in alertMessages)
                AlertDispatcher.Dispatch(localizer.LocalizeKey(messageKey));
        }

        /// <summary>
        /// Builds the localized list in the same order and hands it over in one dispatch. An empty
        /// key array still dispatches an empty list.
        /// </summary>
        public void DisplayAllAtOnce()
        {
            List<string> localizedMessages = new List<string>();
            ILocalizer localizer = TranslationLocator.Translator;
            foreach (string messageKey in alertMessages)
                localizedMessages.Add(localizer.LocalizeKey(messageKey));
            AlertDispatcher.Dispatch(localizedMessages);
        }
    }
}
