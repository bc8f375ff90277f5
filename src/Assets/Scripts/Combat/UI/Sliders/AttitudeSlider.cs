/*
 * Binds a UI slider to a loaded StatSet: the range comes from the attitude bounds, and each slider
 * change writes the attitude back while a set is loaded.
 */
using Vellezo.Dorvevan.Characters.Stats;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Sliders
{
    /// <summary>
    /// Slider with which the player sets the attitude of his fighter
    /// </summary>
    public class AttitudeSlider : MonoBehaviour, IAttitudeSlider
    {
        [SerializeField, Tooltip("Slider holding the attitude value")]
        private Slider slider = default;

        private StatSet currentStats;

        public void AttitudeChange()
        {
            if (currentStats != null)
            {
                currentStats.Attitude = slider.value;
            }
        }

        public void LoadStats(StatSet statSet)
        {
            // Nulled first so the value changes fired by the next three lines write nothing back.
            currentStats = null;
            slider.minValue = StatSet.MinAttitude;
            slider.maxValue = StatSet.MaxAttitude;
            slider.value = statSet.Attitude;
            currentStats = statSet;
        }

        public void UnloadStats()
        {
            currentStats = null;
        }

        private void Awake()
        {
            // The passed value is ignored; AttitudeChange rereads slider.value.
            slider.onValueChanged.AddListener(value => AttitudeChange());
        }
    }
}
