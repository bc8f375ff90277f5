/*
 * Supplies the title and the body text of a combat tooltip.
 */
namespace Vellezo.Dorvevan.Manual.Tooltips
{
    public interface ICombatTooltipMaker
    {
        string ComposeText();

        string ComposeTitle();
    }
}
