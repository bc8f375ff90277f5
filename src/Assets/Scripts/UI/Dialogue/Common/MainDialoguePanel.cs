/*
 * Scene component that exposes, through read-only properties, the dialogue panel's check-outcome
 * displayers, skip button and log-button controller, all assigned in the Inspector.
 */
using Vellezo.Dorvevan.Dialogue.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Dialogue
{
    /// <summary>
    /// View for the medium scene panel, which shows the content for dialogue conversations.
    /// </summary>
    public class MainDialoguePanel : MonoBehaviour
    {
        /// <summary>
        /// Sequencer commands find this component on the object tagged
        /// SequencerTags.MAIN_DIALOGUE_TAG and use these members, so each field must be assigned
        /// for the command that reads it.
        /// </summary>
        [SerializeField]
        private CheckOutcomeDisplayer successDisplayer;
        [SerializeField]
        private CheckOutcomeDisplayer failureDisplayer;

        [SerializeField]
        private SkipDialogueButton skipDialogueButton;
        [SerializeField]
        private ShowOnConversationStart openLogButtonShowController;

        public CheckOutcomeDisplayer SuccessDisplayer
        {
            get { return successDisplayer; }
        }
        public CheckOutcomeDisplayer FailureDisplayer
        {
            get { return failureDisplayer; }
        }
        public SkipDialogueButton SkipDialogueButton
        {
            get { return skipDialogueButton; }
        }
        public ShowOnConversationStart OpenLogButtonShowController
        {
            get { return openLogButtonShowController; }
        }

        void OnValidate() { }
    }
}
