/*
 * Tracks whether the current turn falls inside the cold season set by InitSeason, and raises
 * ColdSeasonChanged only when that state flips.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Turns
{
    public class ColdSeasonTracker : MonoBehaviour
    {
        public event EventHandler<bool> ColdSeasonChanged;

        private int coldSeasonStart;
        private int coldSeasonEnd;
        private bool isColdSeason;

        public int ColdSeasonStart { get { return coldSeasonStart; } }
        public int ColdSeasonEnd { get { return coldSeasonEnd; } }
        public bool IsColdSeason { get { return isColdSeason; } }

        /// <summary>
        /// Only stores the bounds; the flag and event change on the next IsColdSeasonYet call.
        /// </summary>
        public void InitSeason(int coldSeasonStart, int coldSeasonEnd)
        {
            this.coldSeasonStart = coldSeasonStart;
            this.coldSeasonEnd = coldSeasonEnd;            
        }

        /// <summary>
        /// The range is inclusive. With start 10 and end 15, turn 10 sets true and raises the
        /// event, turns 11 to 15 raise nothing, and turn 16 sets false and raises it.
        /// </summary>
        public void IsColdSeasonYet(int currentTurn)
        {
            var isCurrentColdTurn = currentTurn >= coldSeasonStart && currentTurn <= coldSeasonEnd;
            if (isColdSeason != isCurrentColdTurn)
            {
                isColdSeason = isCurrentColdTurn;
                ColdSeasonChanged?.Invoke(this, isColdSeason);
            }
        }
    }
}
