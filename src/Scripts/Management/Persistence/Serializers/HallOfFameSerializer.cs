/*
 * Base asset for hall of fame storage. Subclasses supply the size limit, reading and writing, and
 * they call OnHofChanged after changing the stored list, so that subscribers to HoFChanged are
 * notified.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    /// <summary>
    /// Common abstract class for hall of fame serializers
    /// </summary>
    public abstract class HallOfFameSerializer : ScriptableObject, IHallOfFameSerializer
    {
        public abstract int SizeLimit { get; }
        public abstract HallOfFameList GetCurrentHallOfFame();
        public abstract void WriteHallOfFame(HallOfFameList hofEntries);

        public event EventHandler HoFChanged;
        protected void OnHofChanged()
        {
            HoFChanged?.Invoke(this, null);
        }
    }
}
