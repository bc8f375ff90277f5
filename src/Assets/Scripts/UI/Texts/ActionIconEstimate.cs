/*
 * Shows an estimate by tinting an icon between the failure and success colors.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Texts
{
    public class ActionIconEstimate : ActionEstimate
    {
        [SerializeField]
        private Text txtEstimateTitle = null;

        [SerializeField]
        private Image estimateIcon = null;

        [SerializeField, Tooltip("This color will represent a 100% chance of success")]
        private Color certainSuccess;
        [SerializeField, Tooltip("This color will represent a 0% chance of success")]
        private Color certainFailure;

        public override void InitTitle(string title)
        {
            txtEstimateTitle.text = title;
        }

        public override void SetEstimate(float estimate)
        {
            // Color.Lerp clamps the estimate to the range 0 to 1. An estimate of 0.25 gives a
            // color a quarter of the way from certainFailure to certainSuccess, and 1.5 gives
            // certainSuccess.
            estimateIcon.color = Color.Lerp(certainFailure, certainSuccess, estimate);
        }
    }
}
