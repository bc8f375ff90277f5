using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions
{
    /// <summary>
    /// Composes the tooltip title for combat subactions.
    /// </summary>
    internal static class SubactionTitleComposer
    {
        /// <summary>
        /// Composes the tooltip title for a specific subaction.
        /// </summary>
        internal static string ComposeTitle(string actionDescrLocKey, string subActionDescrLocKey)
        {
            ILocalizer translator = TranslationLocator.Translator;
            // Localizes each key separately and joins them with " - ". For example, "Attack" and
            // "Feint" give "Attack - Feint".
            return string.Join(" - ", new string[] { translator.LocalizeKey(actionDescrLocKey), translator.LocalizeKey(subActionDescrLocKey) } );
        }
    }    
}
