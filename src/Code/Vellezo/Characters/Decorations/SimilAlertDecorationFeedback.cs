/*
 * Shows a decoration award by creating a panel from the prefab. The panel is filled with the
 * localized title, the localized intro text, the quantity and the icon, and is given the callback
 * to run when it closes.
 */
using Vellezo.Dorvevan.Characters.UI;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Characters.Decorations
{
    public class SimilAlertDecorationFeedback : IDecorationFeedback
    {
        private DecorationAwardedDisplay displayPrefab;

        public SimilAlertDecorationFeedback(DecorationAwardedDisplay displayPrefab)
        {
            this.displayPrefab = displayPrefab;
        }

        public void GiveFeedback(Decoration decoration, int quantity, string introTextLocKey,
            UnityAction afterFeedbackCallback)
        {
            // A new instance is created on every call, and this class keeps no reference to it.
            var panel = Object.Instantiate(displayPrefab);
            var translator = TranslationLocator.Translator;
            panel.SetText(translator.LocalizeKey(decoration.DecorationTitle), 
                translator.LocalizeKey(introTextLocKey), quantity);
            panel.SetImage(decoration.Icon);
            panel.SetOnCloseCallback(afterFeedbackCallback);
        }
    }
}
