using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Lull.Misc
{
    public class ExtraDutyMessenger : MonoBehaviour
    {
        //these should be localization keys
        [SerializeField]
        private string message;
        [SerializeField]
        private string unfitRankMessage;
        [SerializeField]
        private string encounterMessage;

        [SerializeField]
        private AlteredValueTemplate alteredValueMessageTpl;

        public void ProduceOutput(Opinions opinions, int comradesOpVariation, int superiorOpVariation, int moodVariation)
        {
            ILocalizer translator = TranslationLocator.Translator;

            List<string> messages = new List<string> {translator.LocalizeKey(message),
                                                        OpinionNotice(comradesOpVariation, opinions.Comrades, translator),
                                                        OpinionNotice(superiorOpVariation, opinions.Superior, translator)};

            if (moodVariation != 0)
            {
                messages.Add(alteredValueMessageTpl.ComposeMoodMessage(moodVariation, translator));
            }

            AlertDispatcher.Dispatch(messages);
        }

        public void ProduceUnfitRankOutput()
        {
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(unfitRankMessage));
        }

        public void ProduceEncounterOutput(Narration encounterNarration)
        {
            if(encounterNarration != null)
            {
                AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(encounterMessage),
                    encounterNarration.StartNarration, 0f);
            }
            
        }

        /// <summary>
        /// Output notice label for an opinion variation
        /// </summary>
        /// <param name="opVariation">Opinion increase or decrease value</param>
        /// <param name="op">Opinion object to compose message for</param>
        /// <param name="translator">Localizer used to compose the message</param>
        /// <returns>The opinion variation notice</returns>
        private string OpinionNotice(int opVariation, Opinion op, ILocalizer translator)
        {
            if (opVariation == 0)
            {
                return string.Empty;
            }

            return alteredValueMessageTpl.ComposeOpinionMessage(op.NameLocalizationKey, opVariation, translator);
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (message == string.Empty)
            {
                Debug.LogError("Message is required!");
            }

            if (unfitRankMessage == string.Empty)
            {
                Debug.LogError("Unfit rank message is required!");
            }

            if (alteredValueMessageTpl == null)
            {
                Debug.LogError("Altered value message template is required!");
            }
#endif
        }
    }
}
