/*
 * Builds the localized message shown when a workout raises an attribute. Each public composer only
 * selects that attribute's key from attributeLocalizationKeys and hands it to ComposeMessage.
 * ComposeMessage localizes the template and the attribute name with the translator passed in,
 * substitutes the name for the placeholder, and decorates the result. The workouts pass these
 * composers as method groups to the benefit factory, and no translator is stored here.
 */
using System;

using UnityEngine;

using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Common.UI;

namespace Vellezo.Dorvevan.Characters.Workout
{
    /// <summary>
    /// A personalized (to different attributes) attribute increase message
    /// </summary>
    public class AttributeIncreaseMessage : ScriptableObject
    {
        [SerializeField]
        private AttributeLocalizationKeys attributeLocalizationKeys;

        /// <summary>
        /// Holds a localization key, not literal text: ComposeMessage passes it to LocalizeKey
        /// before substituting.
        /// </summary>
        [SerializeField, Tooltip("Attribute increase message template")]
        private string attributeIncreasedTemplate;

        /// <summary>
        /// Passed to SetParam unlocalized, unlike the template and the attribute name.
        /// </summary>
        [SerializeField, Tooltip("Attribute name placeholder")]
        private string attributeNamePlaceHolder;

        [Space(10)]
        [SerializeField, Tooltip("Decorates messages to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher;

        #region Message getters
        public string AttributeIncreasedTemplate { get { return attributeIncreasedTemplate; } }
        public string AttributeNamePlaceHolder { get { return attributeNamePlaceHolder; } }
        #endregion

        #region Message Composers
        public string ComposeMessageStrength(ILocalizer translator)
        {
            return ComposeMessage(attributeLocalizationKeys.Strength, translator);
        }

        public string ComposeMessageEndurance(ILocalizer translator)
        {
            return ComposeMessage(attributeLocalizationKeys.Endurance, translator);
        }

        public string ComposeMessageConstitution(ILocalizer translator)
        {
            return ComposeMessage(attributeLocalizationKeys.Constitution, translator);
        }

        public string ComposeMessageQuickness(ILocalizer translator)
        {
            return ComposeMessage(attributeLocalizationKeys.Quickness, translator);
        }

        public string ComposeMessageCoordination(ILocalizer translator)
        {
            return ComposeMessage(attributeLocalizationKeys.Coordination, translator);
        }

        public string ComposeMessageCharisma(ILocalizer translator)
        {
            return ComposeMessage(attributeLocalizationKeys.Charisma, translator);
        }

        public string ComposeMessageAwareness(ILocalizer translator)
        {
            return ComposeMessage(attributeLocalizationKeys.Awareness, translator);
        }

        public string ComposeMessageIntellect(ILocalizer translator)
        {
            return ComposeMessage(attributeLocalizationKeys.Intellect, translator);
        }
        #endregion

        /// <summary>
        /// Three translator calls run in order: localize the template, localize the attribute key,
        /// then SetParam with the placeholder. The embellisher runs last, so its decoration wraps
        /// the finished sentence rather than the raw template.
        /// </summary>
        private string ComposeMessage(string attributeKey, ILocalizer translator)
        {
            //Compose message
            string message = translator.SetParam(
                translator.LocalizeKey(AttributeIncreasedTemplate), 
                AttributeNamePlaceHolder, 
                translator.LocalizeKey(attributeKey)
            );

            return noticeEmbellisher.DecorateText(message);
        }

        private void OnValidate()
        {}
    }
}
