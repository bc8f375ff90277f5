/*
 * Stores a serialized array of ranks as a Unity asset and answers lookups over it by each rank's
 * Level.
 */
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Ranks
{
    public class RanksData : ScriptableObject
    {
        [SerializeField]
        private Rank[] ranks;

        public System.Collections.Generic.IEnumerable<Rank> Ranks => this.ranks;

        public Rank GetLowestRank()
        {
            // Ties keep the earlier rank, so the first of equal lowest levels wins. An empty array
            // throws.
            return this.ranks.Aggregate((curLowest, r) => r.Level < curLowest.Level ? r : curLowest);
        }

        public Rank GetRankByLevel(int level)
        {
            // Returns the default value when no rank has this level.
            return this.ranks.FirstOrDefault(r => r.Level == level);
        }

        public int GetHighestRankLevel()
        {
            // An empty array throws.
            return this.ranks.Max(r => r.Level);
        }

        private void OnValidate()
        {
            //Intentionally left with no code to avoid errors due to localized descriptions/names
        }

    }

}
