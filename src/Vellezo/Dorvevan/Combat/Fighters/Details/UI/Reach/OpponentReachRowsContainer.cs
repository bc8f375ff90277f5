using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI.Reach
{
    public class OpponentReachRowsContainer : MonoBehaviour
    {
        [SerializeField, Tooltip("Prefab used to instantiate the opponent rows")] 
        private OpponentReachRow rowPrefab;

        [SerializeField] private ReachIconSelector reachIconInitializerSelector;
        
        [SerializeField, Tooltip("Text shown when there's no opponent")] 
        private Text txtNoOpponents;

        public void MakeRows(IEnumerable<OpponentReach> opponentReaches)
        {
            this.txtNoOpponents.gameObject.SetActive(opponentReaches.Count() == 0);

            foreach (OpponentReach opponentReach in opponentReaches)
            {
                OpponentReachRow instantiatedRow = Instantiate(rowPrefab, this.transform);
                instantiatedRow.InitRow(opponentReach, this.reachIconInitializerSelector);
            }
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif

    }
}
