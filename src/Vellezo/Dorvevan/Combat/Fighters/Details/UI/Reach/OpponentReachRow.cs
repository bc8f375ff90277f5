using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI.Reach
{
    public class OpponentReachRow : MonoBehaviour
    {
        [SerializeField] private Text txtOpponentName;
        [SerializeField] private Text txtOpponentReach;
        [SerializeField] private ReachIcon reachComparisonIcon;

        public void InitRow(OpponentReach opponentReach, ReachIconSelector iconSelector)
        {
            InitIcon(iconSelector.SelectIcon(opponentReach.ReachComparison));
            SetOpponentData(opponentReach.OpponentName, opponentReach.Reach);
        }

        private void InitIcon(ReachIconInitializer initializer)
        {
            if (initializer != null)
            {
                reachComparisonIcon.SetSprite(initializer.Image);
                reachComparisonIcon.SetTooltipMessage(initializer.TooltipMessage);
            }
            else
            {
                reachComparisonIcon.gameObject.SetActive(false);
            }
        }

        private void SetOpponentData(string name, int reach)
        {
            txtOpponentName.text = name;
            UIHelper.SetText(txtOpponentReach, reach);
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }

}
