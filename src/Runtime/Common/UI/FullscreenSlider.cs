/*
 * Ties a slider to the screen mode. At Start it moves the slider to its maximum or minimum to
 * match the current mode. On each change it asks for fullscreen only when the value equals the
 * maximum.
 */
using Vellezo.Dorvevan.Common.Graphics;
using UnityEngine;
using UnityEngine.UI;


namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Slider that sets Fullscreen and Windowed mode
    /// </summary>
    [RequireComponent(typeof(Slider))]
    public class FullscreenSlider : MonoBehaviour
    {
        [SerializeField]
        private FullscreenSetter fullscreenSetter;

        private Slider sldFullScreen;

        private void Awake()
        {
            sldFullScreen = GetComponent<Slider>();
        }

        private void Start()
        {
            if (Screen.fullScreen)
                sldFullScreen.value = sldFullScreen.maxValue;
            else
                sldFullScreen.value = sldFullScreen.minValue;

            // The listener is added after the initial value is set, so that assignment does not
            // trigger a mode change.
            sldFullScreen.onValueChanged.AddListener(SettingChanged);
        }

        private void SettingChanged(float value)
        {
            fullscreenSetter.SetScreenMode(value == sldFullScreen.maxValue);
        }
    }
}
