using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.SettlementHappenings
{
    [CreateAssetMenu(fileName = "SettlementHappeningSet", menuName = "Dorvevan/Foraging/Settlement/HappeningSet")]
    public class SettlementHappeningSet : ScriptableObject
    {
        [SerializeField] private SettlementHappening[] happenings;

		public IEnumerable<SettlementHappening> Happenings => happenings;

        private void OnValidate()
        {
#if UNITY_EDITOR
            if (happenings.Length <= 0) Debug.LogWarning("SettlementHappeningSet - Required field missing", this);
#endif
        }
    }
}
