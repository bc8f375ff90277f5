/*
 * Shows a side's ground conditions. The enclosed marker follows the side's Enclosed flag, and the
 * unfavourable ground panel is either shown with the slope coefficient or hidden.
 */
using Vellezo.Dorvevan.Combat.Fighters;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.GroundCondition
{
    public class EnvironmentConditionUI : MonoBehaviour
    {

        [SerializeField]
        private Image enclosedImage;

        [SerializeField]
        private UnfavourableGround unfavourableGroundDisplay;

        public void SetSideInfo(Side side)
        {
            enclosedImage.gameObject.SetActive(side.Enclosed);

            if (side.IsUnfavourableGround)
                unfavourableGroundDisplay.Show(side.SlopeCoefficient);
            else
                unfavourableGroundDisplay.Hide();
        }
    }
}
