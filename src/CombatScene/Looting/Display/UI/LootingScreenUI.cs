/*
 * Main looting screen: fills the item list from a LootWrapper, shows the money, sets a localized
 * title and wires the close and undo buttons. InitScreen subscribes to the tracker's events,
 * resets the details view and creates one row per item, most expensive first, each bound to a
 * shared selection handler. Equipping a loot item enables the undo button. Undo calls the
 * tracker's Reset, whose restore event re-enables the details view's buttons. OnDestroy
 * unsubscribes from the tracker.
 */
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using System.Linq;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Lull.Shop.UI;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.Looting.Display.UI
{
    public class LootingScreenUI : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Used as parent of the loot item rows")]
        private RectTransform lootItemsContainer;

        [SerializeField]
        private Text txtNoLoot;

        [SerializeField]
        private ItemRow itemRowPrefab;

        [SerializeField]
        private LootItemDetailsView detailsView;

        /// <summary>
        /// Both title fields hold localization keys that SetTitle translates, not the shown text.
        /// </summary>
        [Space(10.0f)]
        [SerializeField]
        [Tooltip("Title to be used when the loot comes from a fighting victory")]
        private string fightSpoilsTitle;

        [SerializeField]
        [Tooltip("Title to be used when the loot comes from a finding")]
        private string findingTitle;

        [Space(10.0f)]
        [SerializeField]
        [Tooltip("Used for the title of this screen")]
        private Text txtTitle;

        [SerializeField]
        private AdditionalMoneyText additionalMoney;

        [Space(10.0f)]
        [SerializeField]
        private Button btnCloseLooting;

        [SerializeField]
        [Tooltip("Button used to restore the player's eq to the state before the looting screen")]
        private Button btnUndoEquip;

        /// <summary>
        /// Set by InitScreen and null until then, which UndoEquip and OnDestroy check for.
        /// </summary>
        private LootEquipmentTracker lootEquipmentTracker;

        /// <summary>
        /// Sets the title used for loot from a fighting victory.
        /// </summary>
        public void SetSpoilsTitle()
        {
            this.SetTitle(fightSpoilsTitle);
        }

        /// <summary>
        /// Sets the title used for loot from a finding.
        /// </summary>
        public void SetFindingTitle()
        {
            this.SetTitle(findingTitle);
        }

        /// <summary>
        /// Call once per screen: a second call would subscribe to the tracker twice, add rows next
        /// to the existing ones and add another close listener.
        /// </summary>
        public void InitScreen(LootWrapper lootWrapper, LootEquipmentTracker lootEqTracker, UnityEngine.Events.UnityAction closeCallback)
        {
            this.lootEquipmentTracker = lootEqTracker;
            this.lootEquipmentTracker.LootItemEquipped += this.LootEquipmentTracker_LootItemEquipped;
            this.lootEquipmentTracker.EquipmentRestored += this.LootEquipmentTracker_EquipmentRestored;

            this.detailsView.Reset();

            IItemRowSelectionHandler rowHandler = new LootItemRowSelectionHandler(this.detailsView, lootEqTracker);

            // The no-loot label shows only when there are no weapons and no armors, even if there
            // is money.
            this.txtNoLoot.gameObject.SetActive(lootWrapper.Items.Count() == 0);
            // Rows go from highest price down; items priced 40, 120 and 75 become rows 120, 75,
            // 40. OrderByDescending is stable, so equal prices keep the weapons-before-armors
            // order.
            foreach (var item in lootWrapper.Items.OrderByDescending(i => i.Item.Price()))
            {
                var itemRow = Instantiate(this.itemRowPrefab, this.lootItemsContainer);
                itemRow.SetName(item.Item.DisplayName());
                item.PublishImage(itemRow.Picture);

                itemRow.RegisterOnDisplay(item, rowHandler);
            }

            this.additionalMoney.SetMoney(lootWrapper.Money);
            this.btnCloseLooting.onClick.AddListener(closeCallback);
        }

        private void Awake()
        {
            this.btnUndoEquip.onClick.AddListener(this.UndoEquip);
            // Undo starts disabled because nothing is equipped when the screen opens;
            // LootItemEquipped enables it.
            this.btnUndoEquip.interactable = false;
        }

        private void OnDestroy()
        {
            if (this.lootEquipmentTracker != null)
            {
                this.lootEquipmentTracker.LootItemEquipped -= this.LootEquipmentTracker_LootItemEquipped;
                this.lootEquipmentTracker.EquipmentRestored -= this.LootEquipmentTracker_EquipmentRestored;
            }
        }

        private void LootEquipmentTracker_LootItemEquipped(object sender, System.EventArgs e)
        {
            this.btnUndoEquip.interactable = true;
        }

        private void LootEquipmentTracker_EquipmentRestored(object sender, System.EventArgs e)
        {
            this.detailsView.OnRestoreEquipment();
        }

        private void SetTitle(string titleKey)
        {
            this.txtTitle.text = TranslationLocator.Translator.LocalizeKey(titleKey);
        }

        private void UndoEquip()
        {
            if (this.lootEquipmentTracker != null)
            {
                this.lootEquipmentTracker.Reset();
            }

            // Stays disabled after an undo until another loot item is equipped.
            this.btnUndoEquip.interactable = false;
        }

        private void OnValidate()
        {
            
        }
    }
}
