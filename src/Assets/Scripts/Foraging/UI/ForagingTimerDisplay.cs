using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Foraging.UI
{
    public class ForagingTimerDisplay : MonoBehaviour
    {
        [SerializeField] private Slider timerSlider;
        [SerializeField] private ForagingData foragingData;

        private void Awake()
        {
            SetMaxValue();
            SetCurrentValue();

            foragingData.EffectiveMaxTimeChanged += ForagingData_EffectiveMaxTimeChanged;
            foragingData.TimeChanged += ForagingData_TimeChanged;
        }

        private void OnDestroy()
        {
            foragingData.EffectiveMaxTimeChanged -= ForagingData_EffectiveMaxTimeChanged;
            foragingData.TimeChanged -= ForagingData_TimeChanged;
        }

        private void ForagingData_EffectiveMaxTimeChanged(object sender, System.EventArgs e)
        {
            SetMaxValue();
        }

        private void ForagingData_TimeChanged(object sender, System.EventArgs e)
        {
            SetCurrentValue();
        }

        private void SetMaxValue()
        {
            timerSlider.maxValue = foragingData.EffectiveMaxTime;
        }

        private void SetCurrentValue()
        {
            timerSlider.value = foragingData.RemainingTime;
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
            if (timerSlider == null) Debug.LogWarning("Required component slider for Timer", this);
            if (foragingData == null) Debug.LogWarning("Required component ForagingData for Timer", this);
#endif
        }
    }
}
