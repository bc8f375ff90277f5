/*
 * Holds the four localization keys for the section headers of a combat action help entry and turns
 * each key into a localized, colored header string. Every public accessor goes through the same
 * private helper, which localizes the key first and then wraps the result with the colorant's
 * header styling.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
    public class CombatHelpActionHeaderSet : ScriptableObject
    {
        [SerializeField]
        private string successLocKey;

        [SerializeField]
        private string failureLocKey;

        [SerializeField]
        private string fatigueLocKey;

        [SerializeField]
        private string indicatorLocKey;

        public string SuccessLocalizedHeader(ILocalizer translator, CombatTooltipColorant colorant)
        {
            return LocalizedText(successLocKey, translator, colorant);
        }

        public string FailureLocalizedHeader(ILocalizer translator, CombatTooltipColorant colorant)
        {
            return LocalizedText(failureLocKey, translator, colorant);
        }

        public string FatigueLocalizedHeader(ILocalizer translator, CombatTooltipColorant colorant)
        {
            return LocalizedText(fatigueLocKey, translator, colorant);
        }

        public string IndicatorLocalizedHeader(ILocalizer translator, CombatTooltipColorant colorant)
        {
            return LocalizedText(indicatorLocKey, translator, colorant);
        }

        /// <summary>
        /// The order matters: the key is translated before coloring, so the colorant receives
        /// display text rather than the raw key.
        /// </summary>
        private string LocalizedText(string locKey, ILocalizer translator, CombatTooltipColorant colorant)
        {
            return colorant.Header(translator.LocalizeKey(locKey));
        }

        private void OnValidate()
        {
            // Each key is checked for emptiness when the asset is edited in the inspector.
            ValidationUtils.EnforceNotEmpty(successLocKey);
            ValidationUtils.EnforceNotEmpty(failureLocKey);
            ValidationUtils.EnforceNotEmpty(fatigueLocKey);
            ValidationUtils.EnforceNotEmpty(indicatorLocKey);
        }
    }

}
