/*
 * Publishes a tooltip message, and removes it again with Clear.
 */
namespace Vellezo.Dorvevan.Manual.Tooltips
{
    public interface ITooltipOutput
    {
        void PublishTooltip(string tooltipMessage);

        void Clear();
    }
}
