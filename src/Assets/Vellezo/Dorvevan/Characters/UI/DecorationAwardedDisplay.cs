/*
 * Fills an award popup with a localized name, a description and a sprite, and runs a callback that
 * the caller supplies when the popup object is destroyed. Callers set the text, image and callback
 * before the object is torn down. The callback is invoked from OnDestroy, so it runs whenever the
 * object goes away, scene unloads included.
 */
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class DecorationAwardedDisplay : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Text containing the award description")]
        private Text txtAwardName;

        [SerializeField]
        [Tooltip("Text containing the award description")]
        private Text txtAwardDescription;

        [SerializeField]
        [Tooltip("Text containing the award sprite")]
        private Image imgAward;

        /// <summary>
        /// Held until OnDestroy; a second SetOnCloseCallback replaces the earlier callback rather
        /// than adding to it.
        /// </summary>
        private UnityAction afterFeedbackCallback;

        public void SetText(string localizedAwardName, string localizedAwardDescription, int quantity)
        {
            txtAwardName.text = localizedAwardName;

            // A quantity of 1 or less shows the bare name; e.g. quantity 3 turns "Medal" into
            // "Medal (x3)".
            if (quantity > 1)
            {
                txtAwardName.text += string.Format(" (x{0})", quantity.ToString());
            }

            txtAwardDescription.text = localizedAwardDescription;
        }

        public void SetImage(Sprite awardSprite)
        {
            imgAward.sprite = awardSprite;
        }

        public void SetOnCloseCallback(UnityAction afterFeedbackCallback)
        {
            this.afterFeedbackCallback = afterFeedbackCallback;
        }

        public void OnDestroy()
        {
            // Nothing to notify when no callback was registered.
            if (afterFeedbackCallback == null)
            {
                return;
            }

            afterFeedbackCallback();
        }

        private void OnValidate()
        {
        }
    }
}
