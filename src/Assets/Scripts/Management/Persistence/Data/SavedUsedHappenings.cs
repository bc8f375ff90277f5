/*
 * Saves which happenings have been used, split into non-repeatable and repeatable ids. Unity's
 * serializer does not store sets, so the constructor copies both inputs into lists. NonRepeatable
 * then rebuilds a HashSet on each read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedUsedHappenings
    {
        [SerializeField] private List<string> nonRepeatable;
        [SerializeField] private List<string> repeatable;

        public SavedUsedHappenings(ISet<string> nonRepeatable, IEnumerable<string> repeatable)
        {
            // Copying means later changes to the caller's collections do not reach the saved data;
            // a null argument makes the List constructor throw.
            this.nonRepeatable = new List<string>(nonRepeatable);
            this.repeatable = new List<string>(repeatable);
        }

        /// <summary>
        /// Each read allocates a new set, so adding to it does not change the saved list.
        /// Duplicates collapse: a stored list of a, a, b gives a set of two.
        /// </summary>
        public ISet<string> NonRepeatable => new HashSet<string>(nonRepeatable);

        /// <summary>
        /// Unlike NonRepeatable, this hands out the stored list without copying, and order and
        /// duplicates are kept as saved.
        /// </summary>
        public IEnumerable<string> Repeatable => repeatable;
    }
}
