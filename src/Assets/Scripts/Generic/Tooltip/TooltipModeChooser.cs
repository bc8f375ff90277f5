using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Utility class for the Tooltips that prefer to show tooltips on hover,
    /// and not on press.
    /// 
    /// For example, we prefer to show some tooltips when hovering a UI element
    /// with the mouse, since this way the player gets overall info while also
    /// retaining the press functionality (i.e. select it).
    /// </summary>
    public static class TooltipModeChooser
    {
        /// <summary>
        /// Hover is unavailable while using touch, so tooltips fall back to press mode there.
        /// </summary>
        public static bool HasHoverMode() {
            return !DeviceInteraction.UsingTouch();
        }
    }
}
