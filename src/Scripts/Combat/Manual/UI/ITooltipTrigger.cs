using System;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Signals when a tooltip must be shown or hidden.
    /// </summary>
    public interface ITooltipTrigger
    {
        event EventHandler TooltipTriggered;
        event EventHandler TooltipExpired;
    }
}
