using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// A simple single line help info, for use in general explanations.
    /// </summary>
    public abstract class CombatHelpIndicator : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Indicator header")]
        private string headerLocKey;

        [SerializeField]
        [Tooltip("Localization key of the first component of this indicator")]
        protected string firstComponentLocKey;

        /// <summary>
        /// Produces the localized explanation of this indicator.
        /// </summary>
        /// <returns>The help content.</returns>
        /// <param name="translator">Translator used to obtain the localized text</param>
        /// <param name="colorant">A colorant used to style the produced text</param>
        public abstract string ProduceText(ILocalizer translator, CombatTooltipColorant colorant);

        /// <summary>
        /// Localizes one component key and applies the colorant's highlight style to it.
        /// </summary>
        protected string ProduceComponentText(string componentLocKey, ILocalizer translator,
            CombatTooltipColorant colorant)
        {
            // Localize component
            string componentText = translator.LocalizeKey(componentLocKey);

            // Highlight component
            return colorant.HighlightText(componentText);
        }

        /// <summary>
        /// The header gets the colorant's header style, not the component highlight.
        /// </summary>
        protected string ProduceHeaderText(ILocalizer translator, CombatTooltipColorant colorant)
        {
            // Localize first header
            string headerText = translator.LocalizeKey(headerLocKey);

            // Highlight it
            return colorant.IndicatorHeader(headerText);
        }

        /// <summary>
        /// Joins header and content with one space. For example, header "Attack:" and content "A vs
        /// B" give "Attack: A vs B".
        /// </summary>
        protected string ProduceFullText(string header, string content)
        {
            return $"{header} {content}";
        }

        /// <summary>
        /// Kept virtual so subclasses can chain to it through base.OnValidate.
        /// </summary>
        protected virtual void OnValidate()
        {
        }
    }
}
