/*
 * Shows the player's current stress buildup on a slider whose range comes from the stress
 * settings. It hides the object while stress sits at the minimum and recolors the fill through the
 * color setter. Bounds and the help button are set in Awake, the tracker is fetched in Start, and
 * each stress change event refreshes the display.
 */
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class SliderStressDisplay : MonoBehaviour
    {
        [SerializeField] private StressRiskSettings stressSettings = default;
        [SerializeField] private Slider slider = default;
        [SerializeField, Tooltip("Activator/deactivator for this GameObject")] private GOActivator goActivator = default;
        [SerializeField] private StressSliderColor sliderColorSetter = default;

        [Space(10), Header("Help")]
        [SerializeField] private Button btnHelp = default;
        [SerializeField] private AlertSet helpText = default;

        private ActivityTracker activityTracker;

        void Awake()
        {
            slider.minValue = stressSettings.MinBuildup;
            slider.maxValue = stressSettings.MaxBuildup;

            btnHelp.onClick.AddListener(helpText.DisplayMessages);
        }

        void Start()
        {
            activityTracker = PlayerLocator.GetPlayer().ActivityTracker;
            RefreshSlider();

            // Subscribes after the first refresh, so the slider already shows the current stress
            // when events start arriving.
            activityTracker.StressChanged += ActivityTracker_StressChanged;
        }

        void OnDestroy()
        {
            activityTracker.StressChanged -= ActivityTracker_StressChanged;

        }

        private void ActivityTracker_StressChanged(object sender, EventArgs e)
        {
            RefreshSlider();
        }

        private void SetVisibility(bool visible) => goActivator.Activate(visible);

        private void RefreshSlider()
        {
            // Visible only above the minimum. With a minimum of 0, a stress of 0 hides the object,
            // while its value and color are still updated.
            SetVisibility(activityTracker.CurrentStress > slider.minValue);

            slider.value = activityTracker.CurrentStress;
            sliderColorSetter.SignalStressLevel(activityTracker.CurrentStress);
        }

        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {

        }
    }
}
