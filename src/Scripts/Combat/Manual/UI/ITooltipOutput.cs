namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Where the tooltips are displayed.
    /// </summary>
    public interface ITooltipOutput
    {
        void PublishTooltip(string tooltipMessage);

        void Clear();
    }
}
