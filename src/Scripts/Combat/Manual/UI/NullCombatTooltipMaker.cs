/*
 * Implements ICombatTooltipMaker with no content: ComposeTitle and ComposeText both return an
 * empty string.
 */
namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Maker of no tooltip
    /// </summary>
    public class NullCombatTooltipMaker : ICombatTooltipMaker
    {
        public string ComposeText()
        {
            return string.Empty;
        }

        public string ComposeTitle()
        {
            return string.Empty;
        }

    }
}
