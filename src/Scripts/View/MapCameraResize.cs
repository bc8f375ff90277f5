using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.View
{
    /// <summary>
    /// Dynamically resizes the main camera while still keeping its pixel-perfectness.
    /// </summary>
    public class MapCameraResize : MonoBehaviour
    {
        /// <summary>
        /// How many ortho size points will be taken off the main camera, when ortho size diminishes by 1 point.
        /// </summary>
        [SerializeField]
        private float scale;

        private Camera currentCamera;
        private int screenHeight;

        private void Awake()
        {
            currentCamera = Camera.main;
            screenHeight = Screen.height;

            RecalculateOrthograficSize();
        }

        private void Update()
        {
            // Polled each frame; recalculates only when the height changes.
            if (Screen.height != screenHeight)
            {
                screenHeight = Screen.height;
                RecalculateOrthograficSize();
            }
        }

        private void RecalculateOrthograficSize()
        {
            // Float division: height 1080 with scale 200 gives 5.4; scale must be non-zero.
            currentCamera.orthographicSize = screenHeight / scale;
        }
    }
}
