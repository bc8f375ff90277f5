/*
 * Wraps the hall-of-fame entries in a serializable class, so that Unity can save the list as a
 * field of an object instead of as a bare collection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class HallOfFameList
    {
        [SerializeField] private List<HallOfFameEntry> entries;
        
        public HallOfFameList(List<HallOfFameEntry> entries)
        {
            // Keeps the caller's list instance rather than a copy, so later changes to that list
            // also appear here.
            Entries = entries;
        }

        public List<HallOfFameEntry> Entries
        {
            get => entries;
            set => entries = value;
        }
    }
}
