/*
 * Sequencer command that shows a check result on the main dialogue panel. Its first parameter
 * picks the success or failure displayer, and its second is the text handed to that displayer.
 */
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Dialogue.Extentions;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    /// <summary>
    /// Shows an outcome for a dialogue check (success or failure).
    /// </summary>
    public class SequencerCommandCheckOutcome : SequencerCommand
    {
        public const string PARAM_SUCCESS = "success";
        public const string PARAM_FAILURE = "failure";
        public const string PARAM_NONE = "none";

        public void Start()
        {
            MainDialoguePanel mainDialogueWndw = GameObject.FindGameObjectWithTag(SequencerTags.MAIN_DIALOGUE_TAG)
                .GetComponent<MainDialoguePanel>();

            CheckOutcomeDisplayer successDisplayer = mainDialogueWndw.SuccessDisplayer;
            CheckOutcomeDisplayer failureDisplayer = mainDialogueWndw.FailureDisplayer;

            // A missing first parameter defaults to "none". That value, and any text other than
            // "success" or "failure" (compared case-sensitively), shows nothing, and Stop runs in
            // every case.
            string kind = GetParameter(0, PARAM_NONE);
            switch (kind)
            {
                case PARAM_SUCCESS:
                    successDisplayer.Show(GetParameter(1));
                    break;

                case PARAM_FAILURE:
                    failureDisplayer.Show(GetParameter(1));
                    break;

                default:
                    break;
            }
            Stop();
        }
    }

}
