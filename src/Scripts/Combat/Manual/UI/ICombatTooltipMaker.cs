namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Maker of the title and the text of a combat tooltip
    /// </summary>
    public interface ICombatTooltipMaker
    {
        string ComposeText();

        string ComposeTitle();
    }
}
