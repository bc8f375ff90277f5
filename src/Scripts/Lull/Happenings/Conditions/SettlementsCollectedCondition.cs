/*
 * Condition asset that is met once the collected-settlement count in the assigned foraging data
 * reaches the configured threshold.
 */
using Vellezo.Dorvevan.Foraging;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings.Conditions
{
    [CreateAssetMenu(fileName = "SettlementsCollectedCondition", menuName = "Dorvevan/Happenings/Condition/SettlementsCollected")]
    public class SettlementsCollectedCondition : Condition
    {
        [SerializeField]
        private int numSettlementsRequired;

        [SerializeField]
        private ForagingData foragingData;
        
        public override bool IsMet()
        {
            // The comparison is inclusive, so with a threshold of 3, exactly three collected
            // settlements already meets it.
            return foragingData.CollectedSettlements >= numSettlementsRequired;
        }

        private void OnValidate()
        {
        }
    }
}
