/*
 * Serializable Inspector entry pairing a distance level with a minimum and maximum resource count,
 * all exposed read-only.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    [System.Serializable]
    public class AreaResourceInterval
    {
        [SerializeField]
        private int distanceLevel;
        [SerializeField]
        private int minResources;
        [SerializeField]
        private int maxResources;

        public int DistanceLevel => distanceLevel;
        public int MinResources => minResources;
        public int MaxResources => maxResources;
    }
}
