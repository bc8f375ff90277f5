/*
 * Builds localized, decorated skill-increase notices. Each per-skill Compose method picks that
 * skill's localization key and passes it to one of two private builders. The builders localize a
 * template, substitute placeholders through the translator and run the result through the
 * embellisher. The trainers hand these methods to the improvement message maker as method groups.
 */
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Lull.Exercise.MessageMakers;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Training
{
    public class SkillIncreaseMessage : ScriptableObject
    {
        [SerializeField]
        private Skills.SkillLocalizationKeys skillLocalizationKeys;

        [SerializeField, Tooltip("Skill increase message template")]
        private string skillIncreasedTemplate;

        [SerializeField, Tooltip("Template for skill increase message with quantity specified")]
        private string skillIncreasedQtyTemplate;

        [SerializeField, Tooltip("Skill name placeholder")]
        private string skillNamePlaceHolder;

        [SerializeField, Tooltip("Increase quantity placeholder")]
        private string qtyPlaceHolder;
         
        [Space(10), SerializeField, Tooltip("Decorates messages to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher;

        /// <summary>
        /// These expose the skill localization keys, not translated names; translation happens
        /// inside ComposeMessage.
        /// </summary>
        public string ShortSword => this.skillLocalizationKeys.ShortSword;
        public string Shield => this.skillLocalizationKeys.Shield;
        public string Javelin => this.skillLocalizationKeys.Javelin;

        public string ComposeMessageShortSword(ILocalizer translator) => ComposeMessage(this.ShortSword, translator);
        public string ComposeMessageShield(ILocalizer translator) => ComposeMessage(this.Shield, translator);
        public string ComposeMessageJavelin(ILocalizer translator) => ComposeMessage(this.Javelin, translator);
        public string ComposeMessageShortSword(int qty, ILocalizer translator) => ComposeMessage(this.ShortSword, qty, translator);
        public string ComposeMessageShield(int qty, ILocalizer translator) => ComposeMessage(this.Shield, qty, translator);
        public string ComposeMessageJavelin(int qty, ILocalizer translator) => ComposeMessage(this.Javelin, qty, translator);

        /// <summary>
        /// Example: a localized template "{skill} improved" with placeholder "{skill}" and a key
        /// that translates to "Shield" gives "Shield improved", which is then decorated.
        /// </summary>
        private string ComposeMessage(string skillKey, ILocalizer translator)
        {
            string basicMessage = translator.SetParam(translator.LocalizeKey(this.skillIncreasedTemplate), this.skillNamePlaceHolder, translator.LocalizeKey(skillKey));
            return this.noticeEmbellisher.DecorateText(basicMessage);
        }

        /// <summary>
        /// Fills the quantity placeholder first and the skill name second on the same localized
        /// template, so both appear only if the quantity template contains both placeholders.
        /// </summary>
        private string ComposeMessage(string skillKey, int qty, ILocalizer translator)
        {
            string messageTemplate = translator.SetParam(translator.LocalizeKey(this.skillIncreasedQtyTemplate), this.qtyPlaceHolder, qty); 
            string basicMessage = translator.SetParam(messageTemplate, this.skillNamePlaceHolder, translator.LocalizeKey(skillKey));
            return this.noticeEmbellisher.DecorateText(basicMessage);
        }

        private void OnValidate()
        {
        }
    }
}
