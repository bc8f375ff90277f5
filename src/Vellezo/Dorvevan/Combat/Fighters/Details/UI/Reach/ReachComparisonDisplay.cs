using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI.Reach
{
    class ReachComparisonDisplay : MonoBehaviour
    {
        [Header("UI")]
        [SerializeField] private OpponentReachRowsContainer rowsContainer;
        [SerializeField, Tooltip("Text containing the current character's weapon reach")] 
        private Text txtOwnReachValue;


        public void DisplayComparisons(ICharacter currentCharacter, FighterUIPositionTracker positionTracker)
        {
            OpponentReachFactory factory = new OpponentReachFactory();

            List<OpponentReach> opponentReaches = new List<OpponentReach>();
            var sortedOpponents = currentCharacter.Fighter.Side?.Opponents.OrderBy(c => positionTracker.GetPosition(c))
                ?? Enumerable.Empty<ICharacter>();

            foreach(ICharacter opponent in sortedOpponents)
            {
                opponentReaches.Add(factory.MakeOpponentReach(currentCharacter, opponent));
            }

            rowsContainer.MakeRows(opponentReaches);

            int ownReachValue = currentCharacter.Inventory.Weapon.HeldWeapon.Reach;
            UIHelper.SetText(txtOwnReachValue, ownReachValue);
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }
}
