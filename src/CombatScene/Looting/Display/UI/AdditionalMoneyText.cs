/*
 * Shows the loot's money amount inside a localized sentence. The text for keyText is looked up,
 * the amount is wrapped in a rich text color tag, and the tagged amount replaces
 * moneyValuePlaceholder in that text.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.Looting.Display.UI
{
    [RequireComponent(typeof(Text))]
    public class AdditionalMoneyText : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Localization key of the text")]
        private string keyText;

        [SerializeField]
        private string moneyValuePlaceholder;

        [SerializeField]
        private Color moneyValueColor;

        private Text txt;

        public void SetMoney(int money)
        {
            this.SetText(money);
        }

        private void Awake()
        {
            // Cached in Awake, so SetMoney must not run before this component has awoken.
            this.txt = GetComponent<Text>();
        }

        private void SetText(int money)
        {
            var localizer = TranslationLocator.Translator;
            var raw = localizer.LocalizeKey(this.keyText);
            var moneyStr = UIHelper.RichTextEncloseColorTag(money, this.moneyValueColor);

            this.txt.text = localizer.SetParam(raw, moneyValuePlaceholder, moneyStr);
        }

        private void OnValidate()
        {
        }
    }
}
