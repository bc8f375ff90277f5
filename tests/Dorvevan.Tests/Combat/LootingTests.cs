/*
 * Tests the combat loot flow through the game's own assets. ShowLoot builds a predefined loot of
 * one gladius plus the given armors and money. A LootProcessor gives that loot to the player,
 * instantiates the first scene's loot display and has it list the loot. The tests check the
 * player's money and stash and the screen's rows and close button. They also cover the wear and
 * undo buttons of the details view, and what a DefeatedLootMaker takes from a beaten foe.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Combat.Looting.Display;
using Vellezo.Dorvevan.Combat.Looting.Display.UI;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Lull.Shop.UI;
using Dorvevan.Tests.Characters;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Combat
{
    public class LootingTests
    {
        /// <summary>
        /// The weapon's category reports the given skill type; the defeated-foe test uses this to
        /// give one sword a short-sword skill and another a long-sword skill.
        /// </summary>
        private static WeaponTypeData Sword(string id, WeaponSkillType skill, int price)
        {
            var type = WeaponType(id, price);
            ((WeaponCategoryData)type.Get("category")).Set("skillType", skill);
            return type;
        }

        // A gladius, the armour and the money, taken by the player and shown on the first scene's loot screen.
        private static ILootingDisplay ShowLoot(PlayerCharacter player, List<ArmorSpecificData> armors, int money)
        {
            var maker = Asset<PredefinedLootMaker>(m => m
                .Set("weapons", new List<WeaponSpecificData> { Asset<WeaponSpecificData>(w => w.Set("weaponTypeData", Sword("gladius", WeaponSkillType.ShortSword, 80))) })
                .Set("armors", armors)
                .Set("money", money));
            ILootProcessor processor = Asset<LootProcessor>(p => p.Set("lootDisplayPrefab", FromFirstScene((root, prefabs) => Vellezo.Dorvevan.Host.FirstScene.LootDisplay(prefabs))));

            ILoot loot = maker.MakeLoot();
            // The loot is acquired before any display exists, so the player's money and stash
            // already hold it when the screen opens.
            processor.AcquireLoot(player, loot);
            var display = processor.InstantiateLootDisplay();
            display.DisplayCombatLoot(loot);
            return display;
        }

        [Fact]
        public void CombatLootGoesToThePlayerAndItsScreenListsItUntilClosed()
        {
            var player = World.Player(money: 100);

            var display = ShowLoot(player, new List<ArmorSpecificData>(), 30);
            bool closed = false;
            display.Closed += (s, e) => closed = true;

            // The player starts with 100 and the loot adds 30, so the expected total is 130.
            Assert.Equal(130, player.Money.Wealth);
            Assert.Equal("gladius", player.Inventory.Weapon.Stash.GetItems().Single().ItemId);
            var screen = ((LootingDisplay)display).GetComponent<LootingScreenUI>();
            var rows = ((RectTransform)screen.Get("lootItemsContainer")).GetComponentsInChildren<ItemRow>();
            // The armor list is empty and the money makes no row, so the gladius is the only row.
            Assert.Single(rows);
            Assert.Equal("gladius", ((Text)rows[0].Get("txtName")).text);

            ((Button)screen.Get("btnCloseLooting")).onClick.Invoke();
            Assert.True(closed);
        }

        [Fact]
        public void AfterAnUndoTheWearButtonWearsTheShownItemAndNotTheOneShownBefore()
        {
            var player = World.Player(money: 100);
            var display = ShowLoot(player, new List<ArmorSpecificData> { Asset<ArmorSpecificData>(a => a.Set("armorTypeData", ArmorType("lorica", EquipmentType.Armor, 1, 1))) }, 0);
            var screen = ((LootingDisplay)display).GetComponent<LootingScreenUI>();
            var rows = ((RectTransform)screen.Get("lootItemsContainer")).GetComponentsInChildren<ItemRow>();
            // Clicks the select button of the row whose name matches; Single throws if no row or
            // several rows match.
            void Select(string name) => ((Button)rows.Single(r => ((Text)r.Get("txtName")).text == name).Get("btnSelect")).onClick.Invoke();
            var wear = (Button)screen.Get("detailsView").Get("btnWear");

            // the lorica is worn, the gladius looked at, then the lorica again, and the wearing undone
            Select("lorica");
            // Wearing happens while the lorica is the shown item; the later selections move the
            // details view away from it and back.
            wear.onClick.Invoke();
            Select("gladius");
            Select("lorica");
            ((Button)screen.Get("btnUndoEquip")).onClick.Invoke();
            // The undo must leave no armor worn before the wear button is pressed again.
            Assert.Null(player.Inventory.Armor.WornItem);
            // After the undo, the wear button must act on the lorica, the item shown now, not on
            // the gladius shown earlier.
            wear.onClick.Invoke();

            Assert.Equal("lorica", player.Inventory.Armor.WornItem?.ItemId);
            // No real weapon is held, so the gladius was not wielded by this click.
            Assert.False(player.Inventory.Weapon.HeldWeapon.IsReal);
        }

        [Fact]
        public void ADefeatedFoeLeavesHisArmorAndHisShortSwordsButOtherWeaponsOnlyAsScrapMoney()
        {
            var foe = World.Player(money: 0);
            foe.Inventory.WearArmor(Armor("lorica", Vellezo.Dorvevan.Equipment.EquipmentType.Armor));
            foe.Inventory.WieldWeapon(new Weapon(Sword("spatha", WeaponSkillType.LongSword, 100), null));
            foe.Inventory.ToStorage(new Weapon(Sword("gladius", WeaponSkillType.ShortSword, 80), null));
            // A scrap multiplier of 0.5 turns each scrapped weapon into half its price in money.
            var maker = Asset<DefeatedLootMaker>(m => m.Set("scrapper", Asset<LootMoneyScrapper>(s => s.Set("scrapMultiplier", 0.5f))));

            ILoot loot = maker.MakeLoot();
            // A freshly made loot is empty until PlunderDefeated fills it from the foe.
            Assert.True(loot.IsEmpty);
            loot.PlunderDefeated(foe);

            Assert.False(loot.IsEmpty);
            Assert.Equal("lorica", loot.ContainedArmors.Single().ItemId);
            Assert.Equal("gladius", loot.ContainedWeapons.Single().ItemId);
            // The long-sword spatha is not in ContainedWeapons, and its integer-halved price is
            // the money equivalent, matching the 0.5 multiplier.
            Assert.Equal(new Weapon(Sword("spatha", WeaponSkillType.LongSword, 100), null).Price() / 2, loot.MoneyEquivalent);
        }
    }
}
