/*
 * Builds the list of enemies the player has defeated from three record groups: normal, shared and
 * wounded. It creates one list item per record under this object. When all three groups are empty
 * it leaves the placeholder text in place and creates nothing; otherwise it destroys the
 * placeholder and adds the items in group order.
 */
using Vellezo.Dorvevan.Characters.Records;
using Vellezo.Dorvevan.Management.Persistence.Data;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class VanquishedListContainer : MonoBehaviour
    {
        [SerializeField] private VanquishedListItem listItemPrefab = default;
        [SerializeField] private Text txtNoVanquished = default;

        void Awake()
        {
            var player = PlayerLocator.GetPlayer();
            var listing = player.DefeatedEnemies;

            var listNormal = listing.VanquishedRecords;
            var listShared = listing.SharedVanquishedRecords;
            var listWounded = listing.WoundedVanquishedRecords;

            if (listNormal.Any()
                || listShared.Any()
                || listWounded.Any())
            {
                Destroy(txtNoVanquished.gameObject);
            }
            else
            {
                return;
            }

            foreach(var vanquished in listNormal)
            {
                CreateListItem(vanquished, VanquishedType.Normal);
            }
            foreach (var vanquished in listShared)
            {
                CreateListItem(vanquished, VanquishedType.Shared);
            }
            foreach (var vanquished in listWounded)
            {
                CreateListItem(vanquished, VanquishedType.Wounded);
            }
        }

        private void CreateListItem(SavedVanquishedEnemy vanquished, VanquishedType vanquishedType)
        {
            // Parenting to this transform places each item in this container in the order created:
            // all normal records first, then shared, then wounded.
            var item = Instantiate(listItemPrefab, transform);

            // Only the name key and the quantity from the saved record are passed on, along with
            // the group the record came from.
            item.SetVanquished(vanquished.NameLocKey,
                vanquished.Quantity,
                vanquishedType);
        }

        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {
            
        }
    }
}
