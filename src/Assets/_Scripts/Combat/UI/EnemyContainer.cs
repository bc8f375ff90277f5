/*
 * Sets up a fighter UI for the enemy side. It mirrors the image, name pivot, effects grid and text
 * alignment to the right, and marks damage popups as enemy. It also hands over the seriously
 * wounded popup maker and registers the UI with the target selector.
 */
using Vellezo.Dorvevan.Combat.UI.Messages;
using Vellezo.Dorvevan.Combat.UI.Targeting;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    public class EnemyContainer : MonoBehaviour, IFighterContainer
    {
        [SerializeField]
        private TargetSelector targetSelector;

        [SerializeField]
        private SeriouslyWoundedPopup seriouslyWoundedPopupMaker;
        public void SetUp(FighterUI fighterUI)
        {
            fighterUI.SwitchImagesAndData();
            fighterUI.FlipImage();
            fighterUI.FlipNameHorizontalPivot();
            fighterUI.EffectsDisplayToRightSide();
            fighterUI.AlignOverviewGroup(TextAnchor.UpperRight);
            fighterUI.AlignName(TextAnchor.UpperRight);
            fighterUI.SetDamagePopupAsEnemy();
            fighterUI.SetSeriouslyWoundedPopupMaker(seriouslyWoundedPopupMaker);
            targetSelector.InitFighterUI(fighterUI);
        }
    }
}
