/*
 * Switches the game between full screen and a window sized from design dimensions. Awake destroys
 * the GameObject when the platform lists no resolutions. SetScreenMode treats the last entry of
 * Screen.resolutions as the highest and uses it directly for full screen. For windowed mode it
 * scales the default window size by the ratio of that resolution to the design full-screen size,
 * and falls back to the full resolution when either scaled side comes out below the configured
 * minimum.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Graphics
{
    public class FullscreenSetter : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Default width in windowed mode")]
        private int defaultWindowedWidth;
        [SerializeField]
        [Tooltip("Default height in windowed mode")]
        private int defaultWindowedHeight;
        [SerializeField]
        [Tooltip("Default full screen width. This is not necessarily the native width of the current device, but the design width")]
        private int defaultFullWidth;
        [SerializeField]
        [Tooltip("Default full screen height. This is not necessarily the native height of the current device, but the design height")]
        private int defaultFullHeight;
        [SerializeField]
        [Tooltip("Minimum window size")]
        private int minWindowedDimension;

        public void SetScreenMode(bool fullscreen)
        {
            Resolution highestResolution = HighestSupportedResolution();
            if (fullscreen)
            {
                Screen.SetResolution(highestResolution.width, highestResolution.height, true);
            }
            else
            {
                int windowedWidth = defaultWindowedWidth;
                int windowedHeight = defaultWindowedHeight;
                // Each axis is scaled only when it differs from the design size. Example: window
                // 1280x720, design 1920x1080, highest 2560x1440 gives 1280*(2560/1920)=1706.67,
                // rounded to 1707, and 720*(1440/1080)=960, for a 1707x960 window.
                if (highestResolution.width != defaultFullWidth)
                    windowedWidth = Mathf.RoundToInt(defaultWindowedWidth * ((float)highestResolution.width / defaultFullWidth));
                if (highestResolution.height != defaultFullHeight)
                    windowedHeight = Mathf.RoundToInt(defaultWindowedHeight * ((float)highestResolution.height / defaultFullHeight));
                // A single side below the minimum is enough to replace both sides with the highest
                // resolution, which keeps the aspect ratio.
                if (windowedWidth < minWindowedDimension || windowedHeight < minWindowedDimension)
                { // Signs of insufficient initial configuraton; use native resolution instead
                    windowedWidth = highestResolution.width;
                    windowedHeight = highestResolution.height;
                }
                Screen.SetResolution(windowedWidth, windowedHeight, false);
            }
        }

        private void Awake()
        {
            // Without this removal, HighestSupportedResolution would index past an empty array.
            if (Screen.resolutions == null || Screen.resolutions.Length == 0)
                // Unsupported platform (e.g. emscripten)
                Remove();
        }

        private void Remove()
        {
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Takes the last array entry as the highest, relying on the order of Screen.resolutions.
        /// </summary>
        private Resolution HighestSupportedResolution()
        {
            Resolution[] resolutions = Screen.resolutions;
            return resolutions[resolutions.Length - 1];
        }
    }
}
