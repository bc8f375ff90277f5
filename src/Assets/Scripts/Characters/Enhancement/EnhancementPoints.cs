/*
 * A fixed point budget with a spent counter that raises Changed on every assignment. Remaining is
 * the total minus the spent amount.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class EnhancementPoints : IEnhancementPointsTracker
    {
        private int spent;
        private int total;
        public EnhancementPoints(int total)
        {
            Total = total;
            spent = 0;
        }

        public event EventHandler Changed;

        #region IEnhancementPointsTracker Members
        public int Spent
        {
            get => spent;
            set
            {
                // Negative values clamp to 0; for example, spent 2 minus a refund of 5 stores 0.
                // Changed fires even when the value is unchanged.
                spent = Mathf.Max(value, 0);
                Changed?.Invoke(this, null);
            }
        }
        public int Total
        {
            get => total;
            private set => total = value;
        }
        public int Remaining => total - spent;
        #endregion
    }
}
