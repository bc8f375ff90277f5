/*
 * Shows load progress on the sibling slider, along with a text label. Progress is set as a
 * normalized value, so 0..1 maps onto the slider's range whatever its minimum and maximum are.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// A Slider that show load progress
    /// </summary>
    [RequireComponent(typeof(Slider))]
    public class LoadingSlider : MonoBehaviour
    {
        [SerializeField]
        private Text label;

        private Slider slider;

        public void SetProgress(float progress)
        {
            slider.normalizedValue = progress;
        }

        public void ResetProgress()
        {
            SetProgress(0);
        }

        public void ChangeLabelText(string newText)
        {
            label.text = newText;
        }

        private void Awake()
        {
            slider = GetComponent<Slider>();
        }

        private void OnValidate()
        {
        }
    }
}
