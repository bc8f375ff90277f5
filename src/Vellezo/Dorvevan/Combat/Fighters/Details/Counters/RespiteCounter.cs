/*
 * Tracks, per fighter, a streak of actions that ended without a respite and an influence score for
 * recent respites. Respited zeroes the streak, adds one to the influence and marks the current
 * action. At EndOfAction an unmarked action adds to the streak and lowers the influence by one,
 * never below zero; a marked action only clears the mark.
 */
using System;

using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.Counters
{
    public class RespiteCounter : IRespiteCounter
    {
        private bool justRespited;

        private int consecutiveNoRespites;
        public int ConsecutiveNoRespites
        {
            get { return consecutiveNoRespites; }
        }

        private int recentRespitesInfluence;
        public int RecentRespitesInfluence
        {
            get { return recentRespitesInfluence; }
        }

        public RespiteCounter(IFighter fighter)
        {
            this.ResetCounter();

            fighter.EndOfAction += Fighter_EndOfAction;
        }

        public void ResetCounter()
        {
            this.justRespited = false;
            this.consecutiveNoRespites = 0;
            this.recentRespitesInfluence = 0;
        }

        public void Respited()
        {
            justRespited = true;
            this.consecutiveNoRespites = 0;
            recentRespitesInfluence++;
        }

        private void Fighter_EndOfAction(object sender, EventArgs e)
        {
            if (!justRespited)
            {
                consecutiveNoRespites++;
                // The compound subtraction inside the call stores the decrement itself, and Max
                // then clamps it at zero. Example: influence 2, followed by three actions without
                // a respite, gives 1, 0, 0.
                recentRespitesInfluence = Mathf.Max(recentRespitesInfluence-=1, 0);
            }
            else
            {
                justRespited = false;
            }
        }
    }

}
