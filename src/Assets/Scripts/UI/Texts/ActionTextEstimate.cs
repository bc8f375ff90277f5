/*
 * Shows an estimate as one line of text, with the title and a readable percentage together.
 */
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Texts
{
    [RequireComponent(typeof(Text))]
    public class ActionTextEstimate : ActionEstimate
    {
        private Text txtEstimate;

        private string title;
        private string templateText;

        public override void InitTitle(string title)
        {
            // The doubled braces leave a literal {0} placeholder, so the title Hit yields Hit:{0}.
            // SetEstimate needs this template, so InitTitle must run first.
            templateText = $"{title}:{{0}}";
        }

        public override void SetEstimate(float estimate)
        {
            txtEstimate.text = string.Format(templateText, ReadableValue.ReadablePercentage(estimate));
        }

        private void Awake()
        {
            txtEstimate = GetComponent<Text>();
        }
    }
}
