/*
 * Builds the row of decoration icons on a hall of fame item. PopulateDecorations turns the saved
 * decorations into ordered rows through the shared DecorationsDictionary. It creates one
 * EntryDecoration per row under this transform and sets its icon and quantity. The created
 * instances are tracked, so a later call destroys them and rebuilds rather than adding to them.
 */
using Vellezo.Dorvevan.Common.Collections;
using Vellezo.Dorvevan.Management.Persistence.Data;
using System.Collections.Generic;
using UnityEngine;
using static Vellezo.Dorvevan.Utils.UIHelper;

namespace Vellezo.Dorvevan.HallOfFame.UI
{
    public class EntryDecorationsContainer : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Template prefab for each decoration in a hall of fame entry")]
        private EntryDecoration entryDecorationPrefab = default;

        /// <summary>
        /// Null until the first PopulateDecorations call; afterwards holds exactly the instances
        /// created by the latest call.
        /// </summary>
        private ICollection<EntryDecoration> decorationsOnDisplay = default;

        public void PopulateDecorations(
                    SavedDecorationsCase entryDecorations,
                    DecorationsDictionary decorationsData)
        {
            if (decorationsOnDisplay != null)
            {
                foreach (EntryDecoration oldDecoration in decorationsOnDisplay)
                {
                    Destroy(oldDecoration.gameObject);
                }
            }
            // A new list replaces the old one, so destroyed objects are not kept.
            decorationsOnDisplay = new List<EntryDecoration>();

            IEnumerable<Characters.Decorations.DecorationRow> detailedAndOrderedDecorations =
                decorationsData.TransformIntoOrderedRows(entryDecorations);

            foreach(Characters.Decorations.DecorationRow decorationRow in detailedAndOrderedDecorations)
            {
                EntryDecoration decoration = Instantiate(entryDecorationPrefab, transform);
                decoration.SetDecoration(decorationRow.Decoration.Icon,
                                         decorationRow.Quantity);
                decorationsOnDisplay.Add(decoration);
            }
        }

        private void OnValidate()
        {
            Validate(entryDecorationPrefab, nameof(entryDecorationPrefab), this);
        }
    }
}
