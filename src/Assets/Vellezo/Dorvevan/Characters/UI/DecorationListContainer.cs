/*
 * On Awake, builds one list row for each player decoration in the order the decorations case
 * returns them. It removes the "no decorations" text only when at least one row will be shown.
 */
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Utils;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class DecorationListContainer : MonoBehaviour
    {
        [SerializeField]
        private DecorationListItem listItemPrefab;

        [SerializeField]
        private Text txtNoDecorations;

        /// <summary>
        /// Loops on the player decorations instantiating
        /// a list item for each one
        /// </summary>
        private void Awake()
        {
            var orderedDecorations = PlayerLocator.GetPlayer().DecorationsCase.RetrieveOrderedDecorations();

            // With no decorations the placeholder text stays and no rows are made.
            if (!orderedDecorations.Any())
            {
                return;
            }

            Destroy(txtNoDecorations.gameObject);

            foreach (var decorationRow in orderedDecorations)
            {
                // Each row is parented to this object, so rows become children in iteration order.
                var itemInstance = Instantiate(listItemPrefab, transform);

                itemInstance.SetDecoration(decorationRow);
            }
        }

        private void OnValidate()
        {
        }
    }
}
