/*
 * Icon backed by a button, whose sprite and tooltip are set from outside. Awake caches the button
 * and wires clicks to ShowTooltip, which localizes the stored tooltip and dispatches it as an
 * alert.
 */
using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI.Reach
{

    [RequireComponent(typeof(Button))]
    public class ReachIcon : MonoBehaviour
    {
        private string tooltipMessage;
        private Button btnTooltip;

        public void SetSprite(Sprite newSprite)
        {
            // Uses the button cached in Awake, so this must run after Awake.
            this.btnTooltip.GetComponent<Image>().sprite = newSprite;
        }

        public void SetTooltipMessage(string newTooltipMessage)
        {
            this.tooltipMessage = newTooltipMessage;
        }

        private void Awake()
        {
            this.btnTooltip = GetComponent<Button>();
            this.btnTooltip.onClick.AddListener(ShowTooltip);
        }

        private void ShowTooltip()
        {
            // The stored tooltip message is treated as a localization key, not as display text.
            var translatedMessage = TranslationLocator.Translator.LocalizeKey(this.tooltipMessage);
            AlertDispatcher.Dispatch(translatedMessage);
        }
    }

}
