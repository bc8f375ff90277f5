using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Foraging.UI
{
    using Management.Alerts;
    using Interface.Localization;

    public class SuppliesDisplay : MonoBehaviour
    {
        [SerializeField] private Slider suppliesSlider;
        [SerializeField] private ForagingData foragingData;
		[SerializeField] private string fullSuppliesMessage;
		[Tooltip("Until the supplies are full, show the supplies bar as if this quantity was missing")]
		[SerializeField] private int fixedMissingQty;

        private void Awake()
        {
            SetMaxSupplies();
            SetCurrentSupplies();

            foragingData.SuppliesChanged += ForagingData_SuppliesChanged;
			foragingData.SuppliesFull += ForagingData_SuppliesFull;
        }

        private void OnDestroy()
        {
            foragingData.SuppliesChanged -= ForagingData_SuppliesChanged;
			foragingData.SuppliesFull -= ForagingData_SuppliesFull;
		}

        private void ForagingData_SuppliesFull(object sender, EventArgs e)
        {
			suppliesSlider.value = foragingData.GatheredSupplies;
			AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(fullSuppliesMessage));
		}

        private void ForagingData_SuppliesChanged(object sender, System.EventArgs e)
        {
            SetCurrentSupplies();
        }

        private void SetMaxSupplies()
        {
            suppliesSlider.maxValue = foragingData.SuppliesGoal;
        }

        private void SetCurrentSupplies()
        {
            suppliesSlider.value = Mathf.Min(foragingData.GatheredSupplies, suppliesSlider.maxValue - fixedMissingQty);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
            if (suppliesSlider == null) Debug.LogWarning("Required component slider for Resources", this);
            if (foragingData == null) Debug.LogWarning("Required component ForagingData for Resources", this);
#endif
        }
    }
}
