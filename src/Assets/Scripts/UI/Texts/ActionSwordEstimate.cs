/*
 * Shows an action estimate as a title text plus a CircleIndicator. InitTitle writes the title, and
 * each SetEstimate forwards the value to the indicator unchanged.
 */
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Texts
{
    public class ActionSwordEstimate : ActionEstimate
    {
        [SerializeField]
        private Text txtEstimateTitle = null;
        [SerializeField]
        private CircleIndicator indicator = null;

        public override void InitTitle(string title)
        {
            txtEstimateTitle.text = title;
        }

        public override void SetEstimate(float estimate)
        {
            indicator.SetIndicator(estimate);
        }

        private void OnValidate()
        {
        }
    }
}
