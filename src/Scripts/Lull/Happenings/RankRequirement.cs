/*
 * Serializable rank check embedded in happening assets; it compares the player's current rank with
 * one configured rank, using the chosen comparison type.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [Serializable]
    public class RankRequirement
    {
        [SerializeField] private RankRequirementType reqType;
        [SerializeField] private int rank;

        public bool IsSatisfied(int currentRank)
        {
            switch (reqType)
            {
                case RankRequirementType.AtLeast:
                    return currentRank >= rank;
                case RankRequirementType.AtMost:
                    return currentRank <= rank;
                case RankRequirementType.Exactly:
                // Exactly, and any value other than AtLeast or AtMost, is treated as an exact
                // match.
                default:
                    return currentRank == rank;
            }
        }
    }
}
