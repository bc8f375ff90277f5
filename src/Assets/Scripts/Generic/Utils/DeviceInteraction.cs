using UnityEngine;

namespace Vellezo.Dorvevan.Utils
{
    /// <summary>
    /// Tells how the user interacts with the device.
    /// </summary>
    public static class DeviceInteraction
    {
        /// <summary>
        /// True on touch devices, where there are no hotkeys nor mouse hovering.
        /// </summary>
        public static bool UsingTouch()
        {
            return Input.touchSupported;
        }
    }
}
