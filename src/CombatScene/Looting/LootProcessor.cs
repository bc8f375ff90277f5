/*
 * Moves accepted loot into the player's possession and spawns the looting display from a prefab.
 */
using Vellezo.Dorvevan.Combat.Looting.Display;
using Vellezo.Dorvevan.Characters;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting
{
    public class LootProcessor : ScriptableObject, ILootProcessor
    {
        [SerializeField]
        private LootingDisplay lootDisplayPrefab;

        public void AcquireLoot(IPlayer player, ILoot loot)
        {
            var inventory = player.Inventory;
            
            // Every weapon and armor goes to storage, not to an equipment slot, and the money
            // equivalent is added through the player's money change.
            foreach (var weapon in loot.ContainedWeapons)
            {
                inventory.ToStorage(weapon);
            }

            foreach (var armor in loot.ContainedArmors)
            {
                inventory.ToStorage(armor);
            }

            player.Money.ChangeMoney(loot.MoneyEquivalent);
        }

        public ILootingDisplay InstantiateLootDisplay()
        {
            // Each call returns a new instance of the prefab.
            return Instantiate(lootDisplayPrefab);
        }

        private void OnValidate()
        {
        }
    }
}
