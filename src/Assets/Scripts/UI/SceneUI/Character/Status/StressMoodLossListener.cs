/*
 * Turns each stress-caused mood loss reported by the player's activity tracker into a localized
 * mood message and publishes it through a popup. The tracker is fetched and subscribed in Start
 * and unsubscribed in OnDestroy.
 */
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Combat.UI.Messages;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class StressMoodLossListener : MonoBehaviour
    {
        [SerializeField, Tooltip("Displays the mood variation due to stress")] 
        private PlayerVariationPopup moodLossPopupMaker = default;
        
        [SerializeField]
        private CondensedMessageTemplate moodChangeMessageMaker = default;

        private ActivityTracker activityTracker;

        void Start()
        {
            activityTracker = PlayerLocator.GetPlayer().ActivityTracker;

            activityTracker.StressMoodLoss += ActivityTracker_StressMoodLoss;
        }

        void OnDestroy()
        {
            // Null if the object is destroyed before Start has run.
            if (activityTracker != null)
            {
                activityTracker.StressMoodLoss -= ActivityTracker_StressMoodLoss;
            }
        }

        private void ActivityTracker_StressMoodLoss(object sender, int loss)
        {
            // The loss arrives as a positive amount and is negated, so a loss of 3 is passed on as
            // a mood change of -3.
            var message = moodChangeMessageMaker.GetMoodMessage(-loss, TranslationLocator.Translator);

            moodLossPopupMaker.PublishMessage(message);
        }

        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {

        }
    }
}
