/*
 * Drives a radial fill image from whichever stats reader sits on the same object. LoadCharacter
 * hands the stats to the reader and snaps the fill to the current ratio. After that, each
 * StatChanged from the reader starts an animation that moves the fill toward the new ratio at a
 * fixed rate. UnloadCharacter releases the stats and empties the gauge. Awake fetches and
 * subscribes the reader, so loading has to happen after Awake.
 */
using Vellezo.Dorvevan.Characters;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Gauges
{
    [RequireComponent(typeof(IGaugeStatsReader))]
    public class CombatCircleGauge : MonoBehaviour
    {
        [SerializeField]
        private Image gaugeImage = null;
        [SerializeField, Tooltip("Duration of the animation that alters the gauge value")]
        private float alterationTime;

        private float alterationSpeed;

        private IGaugeStatsReader statsReader;

        private Coroutine currentAlterationCoroutine;

        public void LoadCharacter(ICharacter character)
        {
            statsReader.LoadStats(character.Stats);
            SetGauge(GetTargetGaugeValue(statsReader.CurrentStatValue));
        }

        public void UnloadCharacter()
        {
            statsReader.UnoadStats();
            SetGauge(0);
        }

        private void Awake()
        {
            // This is in fill units per second, so a full sweep from 0 to 1 takes alterationTime
            // seconds. With 0.5 s the speed is 2, and a change from 1 to 0.5 takes 0.25 s.
            alterationSpeed = 1 / alterationTime;

            statsReader = GetComponent<IGaugeStatsReader>();
            statsReader.StatChanged += StatsReader_StatChanged;
        }

        private void OnDestroy()
        {
            statsReader.StatChanged -= StatsReader_StatChanged;
        }

        private void StatsReader_StatChanged(object sender, float currentValue)
        {
            RefreshGauge(currentValue);
        }

        private void RefreshGauge(float currentValue)
        {
            float targetGaugeValue = GetTargetGaugeValue(currentValue);

            // Stops the running animation first, so two coroutines never move the same fill at
            // once.
            StopAllCoroutines();
            StartCoroutine(AlterGauge(targetGaugeValue));
        }

        private IEnumerator AlterGauge(float targetGaugeValue)
        {
            while (!Mathf.Approximately(gaugeImage.fillAmount, targetGaugeValue))
            {
                SetGauge(Mathf.MoveTowards(gaugeImage.fillAmount, targetGaugeValue, Time.deltaTime * alterationSpeed));
                yield return null;
            }
        }

        private void SetGauge(float gaugeValue)
        {
            gaugeImage.fillAmount = gaugeValue;
        }

        private float GetTargetGaugeValue(float currentStatValue)
        {
            try
            {
                // The ratio of value to max, floored at 0: 30 out of 120 gives 0.25, and a
                // negative value gives 0.
                return Mathf.Max(currentStatValue / statsReader.StatMax, 0);
            }
            catch (DivideByZeroException e)
            {
                // If taling something happens and the stat max is equal to 0, 
                // do not set the gauge value
                Debug.LogWarning($"A division by zero was attempted in {name}. - {e.Message}");
                return 0;
            }
        }

        private void OnValidate()
        {
        }
    }
}
