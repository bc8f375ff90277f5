/*
 * Saves three player enhancement flags: whether points were spent, plus the natural swordsman and
 * shield master choices. All three are read-only after construction. SavedPlayer returns an
 * instance with all three false when none was saved.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedPlayerEnhancement
    {
        [SerializeField] private bool hasSpentPoints;
    
        [SerializeField] private bool naturalSwordsman;
        [SerializeField] private bool shieldMaster;
    
        /// <summary>
        /// The constructor writes the fields directly, and there are no setters, so the flags
        /// cannot be changed after construction.
        /// </summary>
        public SavedPlayerEnhancement(bool hasSpentPoints, bool naturalSwordsman, bool shieldMaster)
        {
            this.hasSpentPoints = hasSpentPoints;
            this.naturalSwordsman = naturalSwordsman;
            this.shieldMaster = shieldMaster;
        }

        public bool HasSpentPoints => hasSpentPoints;

        public bool NaturalSwordsman => naturalSwordsman;

        public bool ShieldMaster => shieldMaster;
    }
}
