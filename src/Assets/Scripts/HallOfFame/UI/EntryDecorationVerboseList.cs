/*
 * Fills a detail view with one list item per decoration an entry holds. Ids are resolved against
 * the decorations data passed in, and the items follow the order
 * DecorationsDictionary.TransformIntoOrderedRows returns. When the entry has no decorations the
 * placeholder text stays; otherwise it is destroyed before the items are added.
 */
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.UI;
using Vellezo.Dorvevan.Common.Collections;
using Vellezo.Dorvevan.Management.Persistence.Data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.HallOfFame.UI
{
    public class EntryDecorationVerboseList : MonoBehaviour
    {
        [SerializeField]
        private DecorationListItem listItemPrefab = default;

        [SerializeField]
        private Text txtNoDecorations = default;

        public void PopulateList(SavedDecorationsCase decorations, DecorationsDictionary decorationsData)
        {
            // A null case and an empty one are treated alike.
            if (decorations == null || decorations.Decorations.Count == 0)
            { 
                return; // already set to be hidden in prefab
            }

            Destroy(txtNoDecorations.gameObject);

            IEnumerable<DecorationRow> detailedDecorations =
                decorationsData.TransformIntoOrderedRows(decorations);

            foreach (DecorationRow decorationRow in detailedDecorations)
            {
                // Each item is parented to this object's transform, so this object's layout
                // arranges the list.
                DecorationListItem listItem = Instantiate(listItemPrefab, transform);
                listItem.SetDecoration(decorationRow);
            }
        }

        private void OnValidate()
        {
            Utils.UIHelper.Validate(listItemPrefab, nameof(listItemPrefab), this);
            Utils.UIHelper.Validate(txtNoDecorations, nameof(txtNoDecorations), this);
        }
    }
}
