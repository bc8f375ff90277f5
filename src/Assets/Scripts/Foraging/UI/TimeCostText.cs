/*
 * Shows an action's time cost on the sibling Text. The localized template for localizationKey has
 * its placeholder replaced by the readable cost.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Foraging.UI
{
    using Interface.Localization;
    using Utils;

    [RequireComponent(typeof(Text))]
	public class TimeCostText : MonoBehaviour
	{
        [SerializeField] private string localizationKey;
        [SerializeField] private string placeholder;

		private Text txtComponent;

		public void SetTimeCost(float cost)
        {
			ILocalizer translator = TranslationLocator.Translator;

			string text = translator.LocalizeKey(localizationKey);
			txtComponent.text = translator.SetParam(text, placeholder, ReadableValue.ReadableGenericVal(cost));
		}

        /// <summary>
        /// SetTimeCost relies on the Text cached here, so it must not run before Awake.
        /// </summary>
        void Awake()
        {
			txtComponent = GetComponent<Text>();
		}
    }
}
