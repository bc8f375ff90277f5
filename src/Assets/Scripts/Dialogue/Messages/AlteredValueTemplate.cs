/*
 * Builds localized, decorated notices about a stat or opinion changing by some amount. Mood,
 * virtue and opinion messages resolve a localized value name and hand it to PopulateMessage.
 * PopulateMessage fills the shared template with that name, the unsigned quantity and an increase
 * or decrease phrase picked from the sign. The health-loss path fills the same template itself,
 * with a fixed decrease phrase and an optional armor note. Every result passes through
 * noticeEmbellisher, and all text comes from keys and placeholders in the serialized fields.
 */
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Dialogue.Messages
{
    /// <summary>
    /// Template used to create the texts about value alterations (such as an increase or decrease of
    /// a hero's attribute). Contains all the texts that should compose it, and emulates a parametric
    /// text template.
    /// </summary>
    public class AlteredValueTemplate : ScriptableObject
    {
        /// <summary>
        /// Key of the one template shared by every Compose method; its localized text needs
        /// valueNamePlaceholder, quantityPlaceholder and alterationTypePlaceholder, since each
        /// message fills all three.
        /// </summary>
        [SerializeField, Tooltip("Localization key of the alteration main message")]
        private string templateText;
        [SerializeField, Tooltip("Opinion value name generic text")]
        private string opinionNameGenericText;
        [SerializeField, Tooltip("Localization key of armor protection text")]
        private string armorProtectionText;

        /// <summary>
        /// Both are localization keys, not final text, and are localized only after a method picks
        /// one of them.
        /// </summary>
        [SerializeField, Space(10), Tooltip("Text to use when the alteration is an increase")]
        private string increasePartText;
        [SerializeField, Tooltip("Text to use when the alteration is a decrease")]
        private string decreasePartText;

        [Header("Placeholders"), SerializeField]
        [Tooltip("Placeholder for the name of the altered value")]
        private string valueNamePlaceholder;
        [SerializeField, Tooltip("Placeholder for the alteration quantity")]
        private string quantityPlaceholder;
        [SerializeField, Tooltip("Placeholder of the increased/decreased variant part")]
        private string alterationTypePlaceholder;
        [SerializeField, Tooltip("Placeholder of the opinion specific type")]
        private string opinionTypePlaceholder;
        [SerializeField, Tooltip("Placeholder of the armor protection")]
        private string armorProtectionPlaceholder;

        [SerializeField, Space(10), Tooltip("Localization keys for the stat names")]
        private StatLocalizationKeys statLocalizationKeys;

        [SerializeField, Space(10), Tooltip("Decorates messages to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher;


        /// <summary>
        /// Composes the mood change template message with the given quantity.
        /// </summary>
        public string ComposeMoodMessage(int qty, ILocalizer translator)
        {
            return PopulateMessage(translator.LocalizeKey(statLocalizationKeys.Mood), qty, translator);
        }

        public string ComposeVirtueMessage(int qty, ILocalizer translator)
        {
            return PopulateMessage(translator.LocalizeKey(statLocalizationKeys.Virtue), qty, translator);
        }

        public string ComposeOpinionMessage(string opinionNameLocalizationKey, int qty, ILocalizer translator)
        {
            string text = translator.LocalizeKey(opinionNameGenericText);
            string opinionName = translator.LocalizeKey(opinionNameLocalizationKey);
            // The specific opinion name goes into the generic text first, so the whole phrase
            // becomes the value name of the main template.
            text = translator.SetParam(text, opinionTypePlaceholder, opinionName);
            return PopulateMessage(text, qty, translator);
        }

        public string ComposeHealthLossMessage(int loss, int armorProtection, ILocalizer translator)
        {
            string health = translator.LocalizeKey(statLocalizationKeys.Health);
            string protectionText = string.Empty;
            string quantity = loss.ToString();

            // A protection of zero or less adds nothing. For example, loss 5 with protection 2
            // gives "5 " followed by the localized armor text with 2 filled in, while protection 0
            // leaves just "5".
            if (armorProtection > 0)
            {
                protectionText = translator.LocalizeKey(armorProtectionText);
                protectionText = translator.SetParam(protectionText, armorProtectionPlaceholder, armorProtection);
                quantity += " " + protectionText;
            }


            string text = translator.LocalizeKey(templateText);
            text = translator.SetParam(text, valueNamePlaceholder, health);
            text = translator.SetParam(text, quantityPlaceholder, quantity);
            // Health loss always uses the decrease phrase and, unlike PopulateMessage, shows loss
            // exactly as passed, without taking its absolute value.
            text = translator.SetParam(text, alterationTypePlaceholder, translator.LocalizeKey(decreasePartText));

            return noticeEmbellisher.DecorateText(text);
        }

        private string PopulateMessage(string localizedValueName, int qty, ILocalizer translator)
        {
            string text = translator.LocalizeKey(templateText);
            text = translator.SetParam(text, valueNamePlaceholder, localizedValueName);
            // The sign is dropped here and shown by the alteration phrase instead: qty -3 shows 3
            // with the decrease phrase, qty 4 shows 4 with the increase phrase, and qty 0 counts
            // as an increase.
            text = translator.SetParam(text, quantityPlaceholder, Mathf.Abs(qty));
            string alterType = qty < 0 ? decreasePartText : increasePartText;
            text = translator.SetParam(text, alterationTypePlaceholder, translator.LocalizeKey(alterType));

            return noticeEmbellisher.DecorateText(text);
        }

        void OnValidate() { }

    }

}
