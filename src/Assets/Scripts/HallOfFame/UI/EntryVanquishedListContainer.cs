/*
 * Lists the enemies a hall of fame entry defeated in three groups: normal, shared and wounded.
 * PopulateList does nothing when all three collections are null or empty, leaving the placeholder
 * text. Otherwise it destroys the placeholder and creates one VanquishedListItem per saved enemy,
 * in that group order, each tagged with its VanquishedType.
 */
using Vellezo.Dorvevan.Characters.Records;
using Vellezo.Dorvevan.Characters.UI;
using Vellezo.Dorvevan.Management.Persistence.Data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Vellezo.Dorvevan.Utils.LocalizationUtils;

namespace Vellezo.Dorvevan.HallOfFame.UI
{
    public class EntryVanquishedListContainer : MonoBehaviour
       
    {
        [SerializeField]
        private VanquishedListItem listItemPrefab = default;

        [SerializeField]
        private Text txtNoVanquished = default;

        public void PopulateList(
            ICollection<SavedVanquishedEnemy> vanquishedEnemies,
            ICollection<SavedVanquishedEnemy> sharedVanquishedEnemies,
            ICollection<SavedVanquishedEnemy> woundedVanquishedEnemies)
        {
            // The placeholder stays only when all three are empty; one non-empty collection is
            // enough to remove it and show items.
            if ((vanquishedEnemies == null || vanquishedEnemies.Count == 0)
                && (sharedVanquishedEnemies == null || sharedVanquishedEnemies.Count == 0)
                && (woundedVanquishedEnemies == null || woundedVanquishedEnemies.Count == 0))
            {
                return; // already hidden in the prefab
            }
            Destroy(txtNoVanquished.gameObject);

            // A null collection is read as an empty array, so a missing group adds no items
            // instead of failing the loop.
            foreach(SavedVanquishedEnemy savedVanquished in vanquishedEnemies ?? new SavedVanquishedEnemy[0])
            {
                CreateListItem(savedVanquished, VanquishedType.Normal);

            }
            foreach (SavedVanquishedEnemy savedVanquished in sharedVanquishedEnemies ?? new SavedVanquishedEnemy[0])
            {
                CreateListItem(savedVanquished, VanquishedType.Shared);

            }
            foreach (SavedVanquishedEnemy savedVanquished in woundedVanquishedEnemies ?? new SavedVanquishedEnemy[0])
            {
                CreateListItem(savedVanquished, VanquishedType.Wounded);

            }
        }

        /// <summary>
        /// Passes the stored localization key, the quantity and the group to a new item parented
        /// under this transform.
        /// </summary>
        private void CreateListItem(SavedVanquishedEnemy vanquished, VanquishedType vanquishedType)
        {
            VanquishedListItem item = Instantiate(listItemPrefab, transform);
            item.SetVanquished(
                vanquished.NameLocKey,
                vanquished.Quantity, vanquishedType
                );
        }

        private void OnValidate()
        {
            Utils.UIHelper.Validate(listItemPrefab, nameof(listItemPrefab), this);
            Utils.UIHelper.Validate(txtNoVanquished, nameof(txtNoVanquished), this);
        }
    }
    
}
