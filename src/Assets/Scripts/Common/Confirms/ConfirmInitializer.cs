/*
 * Bundles what a modal confirm needs: the confirm data, the ok and cancel actions, and the handler
 * that stores the "stop showing" setting. Callers set the actions, and
 * ModalConfirmFactory.MakeModalConfirm fills in the handler before passing the bundle to the
 * confirm.
 */
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Common.Confirms
{ // Initializer for confirm destined to propagate received data between different layers
    public class ConfirmInitializer
    {
        private IConfirmData confirmData;
        private UnityAction okAction;
        private UnityAction cancelAction;
        private IConfirmOptionWrapper stopConfirmOptionWrapper;

        /// <summary>
        /// Only the data is set here. OkAction, CancelAction and StopConfirmOptionWrapper stay null
        /// until assigned.
        /// </summary>
        public ConfirmInitializer(IConfirmData confirmData)
        {
            this.confirmData = confirmData;
        }

        public UnityAction OkAction
        {
            get
            {
                return okAction;
            }
            set
            {
                okAction = value;
            }
        }

        public UnityAction CancelAction
        {
            get
            {
                return cancelAction;
            }
            set
            {
                cancelAction = value;
            }
        }

        /// <summary>
        /// ModalConfirmFactory.MakeModalConfirm overwrites this with its own handler, so a value
        /// assigned before that call is replaced.
        /// </summary>
        public IConfirmOptionWrapper StopConfirmOptionWrapper
        {
            get
            {
                return stopConfirmOptionWrapper;
            }
            set
            {
                stopConfirmOptionWrapper = value;
            }
        }

        public string QuestionLocKey
        {
            get
            {
                return confirmData.QuestionLocKey;
            }
        }

        /// <summary>
        /// Translates on every read through whatever translator TranslationLocator holds at that
        /// moment. QuestionLocKey gives the untranslated key.
        /// </summary>
        public string LocalizedQuestion
        {
            get
            {
                return TranslationLocator.Translator.LocalizeKey(confirmData.QuestionLocKey);
            }
        }

        public string StopShowingOptionName
        {
            get
            {
                return confirmData.StopShowingOptionName;
            }
        }
    }
}
