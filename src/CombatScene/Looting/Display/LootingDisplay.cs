using System;
using Vellezo.Dorvevan.Combat.Looting.Display.UI;
using Vellezo.Dorvevan.Characters;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting.Display
{
    /// <summary>
    /// Receives loot and displays it.
    /// The main UI is instantiated when the loot is given, and destroyed on close.
    /// This object remains afterwards, and can receive another loot to be displayed.
    ///
    /// So this object gets created at the start of the combat loot section.
    /// It manages the UI info for the shown loot, until the loot UI is closed.
    /// </summary>
    public class LootingDisplay : MonoBehaviour, ILootingDisplay
    {
        [SerializeField]
        [Tooltip("Creates the loot wrapper used by the looting screen to access the loot items")]
        private LootWrapperMaker wrapperMaker;

        [SerializeField]
        [Tooltip("The main looting UI component")]
        private LootingScreenUI screenUI;
        
        public event EventHandler Closed;

        public void DisplayCombatLoot(ILoot loot)
        {
            this.DisplayLoot(loot);
            this.screenUI.SetSpoilsTitle();
        }

        public void DisplayFindingLoot(ILoot loot)
        {
            this.DisplayLoot(loot);
            this.screenUI.SetFindingTitle();
        }

        /// <summary>
        /// A new tracker is made for every displayed loot. It captures the player's equipment as it
        /// is now, and undo returns to that state.
        /// </summary>
        private void DisplayLoot(ILoot loot)
        {
            var wrapper = wrapperMaker.MakeWrapper(loot.ContainedWeapons, loot.ContainedArmors, loot.MoneyEquivalent);
            var player = PlayerLocator.GetPlayer();
            var lootEquipmentTracker = new LootEquipmentTracker(player.Inventory);

            this.screenUI.InitScreen(wrapper, lootEquipmentTracker, this.Close);
        }

        /// <summary>
        /// Listeners get Closed before the wrapper maker, the screen UI and this object are
        /// destroyed. Unity carries out Destroy at the end of the frame.
        /// </summary>
        private void Close()
        {
            this.Closed?.Invoke(this, null);

            Destroy(wrapperMaker.gameObject);
            Destroy(screenUI.gameObject);
            Destroy(gameObject);
        }

        private void OnValidate()
        {
        }
    }
}
