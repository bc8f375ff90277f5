using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Foraging;
using Vellezo.Dorvevan.Foraging.Ambushes;
using Vellezo.Dorvevan.Foraging.SettlementHappenings;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    /// <summary>
    /// Instantiates a foraging prefab, lads it with all the relative stuff, and starts it.
    /// </summary>
    public class ForagingHappeningLauncher : IHappeningLauncher
    {
        /// <summary>
        /// Captured once at construction, so every Launch builds a fresh foraging instance from the
        /// same prefab and pools.
        /// </summary>
        private readonly MainForaging foragingPrefab;
        private readonly AmbushSet possibleAmbushes;
        private readonly SettlementHappeningSet specificSettlementHappenings;

        /// <summary>
        /// Creates a happening launcher that wille start a foraging session.
        /// </summary>
        /// <param name="foragingPrefab"> Prefab of the foraging game object.</param>
        /// <param name="possibleAmbushes">Optional pool of possible ambushes.</param>
        /// <param name="specificSettlementHappenings">Added to the global settlement happenings to be possibly trigger.</param>
        public ForagingHappeningLauncher(MainForaging foragingPrefab, AmbushSet possibleAmbushes,
            SettlementHappeningSet specificSettlementHappenings)
        {
            this.foragingPrefab = foragingPrefab;
            this.possibleAmbushes = possibleAmbushes;
            this.specificSettlementHappenings = specificSettlementHappenings;
        }

        /// <inheritdoc />
        public void Launch()
        {
            var foragingGameObject = Object.Instantiate(foragingPrefab);
            // Both Init calls target the new instance, not the prefab asset, and run right after
            // Instantiate returns.
            foragingGameObject.InitPossibleAmbushes(possibleAmbushes);
            foragingGameObject.InitSpecificSettlementHappenings(specificSettlementHappenings);
        }
    }
}
