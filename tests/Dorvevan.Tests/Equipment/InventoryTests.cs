/*
 * Checks the humanoid inventory's slots. Armor is worn in the slot for its equipment type, and a
 * replaced piece moves to that slot's stash. Penalties follow what is worn, and the weapon slot
 * falls back on the natural weapon. Equipment put aside comes back with empty stashes.
 */
using System.Linq;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.Penalties;
using Xunit;

namespace Dorvevan.Tests.Equipment
{
    public class InventoryTests
    {
        [Fact]
        public void WearingArmorAppliesItsPenaltiesAndSwapsTheOldPieceToTheStash()
        {
            var inventory = Items.Inventory();
            // The applier reads the inventory it is given, so its totals change as pieces are worn
            // or cleared.
            var penalties = new HumanoidEqPenaltyApplier(inventory);
            var mail = Items.Armor("lorica", EquipmentType.Armor, awareness: 1, quickness: 2);
            var plates = Items.Armor("segmentata", EquipmentType.Armor, awareness: 2, quickness: 4);
            var helmet = Items.Armor("galea", EquipmentType.Helmet, awareness: 3, quickness: 0);

            Assert.True(inventory.WearArmor(mail));
            Assert.True(inventory.WearArmor(helmet));
            Assert.True(inventory.WearArmor(plates));
            // Wearing the piece already worn still succeeds and stashes nothing more.
            Assert.True(inventory.WearArmor(plates));

            Assert.Same(plates, inventory.Armor.WornItem);
            Assert.Same(helmet, inventory.Helmet.WornItem);
            Assert.Equal(new[] { mail }, inventory.Armor.Stash.GetItems());
            // Plates and helmet are worn: awareness 2 + 3 = 5 and quickness 4 + 0 = 4; the stashed
            // mail counts for nothing.
            Assert.Equal(5, penalties.AwarenessPenalty);
            Assert.Equal(4, penalties.QuicknessPenalty);

            inventory.Armor.Clear();
            Assert.Null(inventory.Armor.WornItem);
            // Only the helmet is left: awareness 3, quickness 0.
            Assert.Equal(3, penalties.AwarenessPenalty);
            Assert.Equal(0, penalties.QuicknessPenalty);
        }

        [Fact]
        public void ArmorSlotRefusesAnotherTypeOfPiece()
        {
            var inventory = Items.Inventory();
            var helmet = Items.Armor("galea", EquipmentType.Helmet);

            // The armor slot refuses a helmet, and GetArmorSlot picks the helmet slot for it.
            Assert.False(inventory.Armor.Wear(helmet));
            Assert.Null(inventory.Armor.WornItem);
            Assert.Same(inventory.Helmet, inventory.GetArmorSlot(helmet));
        }

        [Fact]
        public void WeaponSlotFallsBackOnTheNaturalWeaponAndStoresTheRealOne()
        {
            var inventory = Items.Inventory();
            var gladius = Items.Weapon("gladius");
            Assert.False(inventory.Weapon.HeldWeapon.IsReal);
            // The natural weapon is the fists from Items.Inventory, with a maximum damage of 2.
            Assert.Equal(2, inventory.Weapon.HeldWeapon.MaxDamage);

            inventory.WieldWeapon(gladius);
            // Wielding the same gladius twice and then clearing the slot leaves it in the stash
            // only once.
            inventory.WieldWeapon(gladius);
            inventory.Weapon.Clear();

            Assert.False(inventory.Weapon.HeldWeapon.IsReal);
            Assert.Equal(new[] { gladius }, inventory.Weapon.Stash.GetItems().ToArray());
        }

        [Fact]
        public void EquipmentPutAsideIsRestoredWithEmptyStashes()
        {
            var inventory = Items.Inventory();
            // Equipment is put aside into this holder.
            inventory.AsideEq = new AsideEquipment();
            var mail = Items.Armor("lorica", EquipmentType.Armor);
            var gladius = Items.Weapon("gladius");
            inventory.WearArmor(mail);
            inventory.WieldWeapon(gladius);

            inventory.PutAsideEquipment();
            Assert.Null(inventory.Armor.WornItem);
            Assert.False(inventory.Weapon.HeldWeapon.IsReal);

            inventory.RestoreEquipment();
            Assert.Same(mail, inventory.Armor.WornItem);
            Assert.Same(gladius, inventory.Weapon.HeldWeapon);
            // The restored pieces are worn again and none is left in a stash; the empty helmet
            // slot stays empty.
            Assert.Empty(inventory.Armor.Stash.GetItems());
            Assert.Empty(inventory.Weapon.Stash.GetItems());
            Assert.Null(inventory.Helmet.WornItem);
        }
    }
}
