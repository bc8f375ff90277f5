/*
 * Designer-set minimum distances from the player's start tile, read through read-only properties.
 * Map passes them to a SquareDistanceChecker, which decides the subgrids that may hold settlements
 * or rich areas.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    public class ForagingMapDistanceSet : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Minimum distance between player starting point and settlements")]
        private int startToSettlementMin;
        [SerializeField]
        [Tooltip("Minimum distance between player starting point and rich areas")]
        private int startToRichAreaDistance;

        public int StartToSettlementMin
        {
            get
            {
                return startToSettlementMin;
            }
        }

        public int StartToRichAreaDistance
        {
            get
            {
                return startToRichAreaDistance;
            }
        }
    }
}
