/*
 * Shows one decoration of a hall of fame entry as an icon plus a count. EntryDecorationsContainer
 * creates one per decoration row and fills it through SetDecoration, which has the assigned
 * EmphasizedTextBuilder format the quantity.
 */
using Vellezo.Dorvevan.Common.Textual;
using UnityEngine;
using UnityEngine.UI;

using static Vellezo.Dorvevan.Utils.UIHelper;


namespace Vellezo.Dorvevan.HallOfFame.UI
{
    public class EntryDecoration : MonoBehaviour
    {
        [SerializeField]
        private Image imgDecoration = default;

        [SerializeField]
        private Text txtQuantity = default;

        [SerializeField]
        private EmphasizedTextBuilder emphasizer = default;

        public void SetDecoration(Sprite decorationImage, int quantity)
        {
            imgDecoration.sprite = decorationImage;
            txtQuantity.text = emphasizer.EmphasizeText(quantity);
        }

        /// <summary>
        /// Editor-time check, through the shared UIHelper validator, that all three references are
        /// assigned.
        /// </summary>
        private void OnValidate()
        {
            Validate(imgDecoration, nameof(imgDecoration), this);
            Validate(txtQuantity, nameof(txtQuantity), this);
            Validate(emphasizer, nameof(emphasizer), this);
        }
    }
}
