using Vellezo.Dorvevan.Lull.Misc;
using Vellezo.Dorvevan.Lull.Shop;
using Vellezo.Dorvevan.Lull.Turns;
using Vellezo.Dorvevan.Lull.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull
{
    public class LullInitGateway : MonoBehaviour
    {

        [SerializeField]
        private TurnRunner turnRunner;
        [SerializeField]
        private ShopHandler shopHandler;
        [SerializeField]
        private MoveOnButton moveOnButton;
        [SerializeField]
        private ExtraDuty extraPatrolDuty;
        [SerializeField][Tooltip("Component containing the title displayed for this Lull phase")]
        private LullPartTitle lullPartTitle;

        public void InitConfigurableData(ILullInitData initData)
        {
            turnRunner.InitTurnRunner(initData.TurnInitLengthData, initData.RandomHappeningSelector,
                                        initData.ForagingHappeningSelector, initData.TraitBasedHappeningSelector,
                                        initData.OpinionIncidentSelector);
            shopHandler.InitShop(initData.ShopGenerator);
            moveOnButton.InitMoveOnButton(initData.NextBattleInterludeScene);

            extraPatrolDuty.InitNarrations(initData.ExtraPatrolInitData.Narrations, initData.ExtraPatrolInitData.NarrationChance);
            lullPartTitle.InitPartNumber(initData.LullPartNumber);
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if(turnRunner == null)
            {
                Debug.LogError("Turn runner is required!");
            }

            if(shopHandler == null)
            {
                Debug.LogError("Shop handler is required!");
            }

            if (moveOnButton == null)
            {
                Debug.LogError("Move on button is required!");
            }

            if(extraPatrolDuty == null)
            {
                Debug.LogError("Extra patrol duty is required");
            }
#endif
        }
    }
}
