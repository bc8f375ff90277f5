/*
 * Editable asset holding a turn setup: the minimum and maximum turn counts, the cold season window
 * and the pay turns, exposed as read-only properties.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Turns
{
    [CreateAssetMenu(fileName = "TurnInitLengthData", menuName = "Dorvevan/Lull/TurnInitLengthData")]
    public class TurnInitLengthData : ScriptableObject
    {
        [Header("Settings")]
        [SerializeField]
        private int minTurns;
        [SerializeField]
        private int maxTurns;
        [SerializeField]
        [Tooltip("At this turn, the cold season will start. Use a value > maxTurns to prevent the cold season from starting")]
        private int coldSeasonStart;
        [SerializeField]
        [Tooltip("At this turn, the cold season will end")]
        private int coldSeasonEnd;
        [SerializeField]
        [Tooltip("Turns at which the player will receive half the year's pay")]
        private List<int> payTurns;

        public int MinTurns { get { return minTurns; } }
        public int MaxTurns { get { return maxTurns; } }
        public int ColdSeasonStart { get { return coldSeasonStart; } }
        public int ColdSeasonEnd { get { return coldSeasonEnd; } }
        /// <summary>
        /// Returns the serialized list itself, typed as IEnumerable; each entry is a turn number
        /// that PayHandler.CheckPay matches exactly through Contains.
        /// </summary>
        public IEnumerable<int> PayTurns { get { return payTurns; } }

        private void OnValidate()
        {
        }
    }
}
