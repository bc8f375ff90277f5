/*
 * Drives the loot screen and the enemy's details window, through their own buttons, in a game
 * started from its first scene. Both tests start a new game and fight the shipped battle with
 * FightShippedBattle. Each stops the fight at the first frame its own condition holds: the loot
 * screen is found, or the enemy placement shows a character. The tests then check the player's
 * inventory and the screens' texts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters.UI.Status;
using Vellezo.Dorvevan.Combat.Fighters.Details;
using Vellezo.Dorvevan.Combat.Fighters.Details.UI;
using Vellezo.Dorvevan.Combat.Looting.Display.UI;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Lull.Shop.UI;
using Xunit;

namespace Dorvevan.Tests.Startup
{
    // The combat's own screens, from the start: the loot screen at the shipped battle's victory, and the fighter details.
    public partial class StartTests
    {
        [Fact]
        public void ALootedItemIsWornFromTheLootScreen()
        {
            var player = NewGame(StartGame());
            LootingScreenUI screen = null;

            // The condition also stores what it finds, so after the loop `screen` is the loot
            // screen seen on the stopping frame. If that screen never appears before the frame
            // limit, `screen` stays null and the next line throws.
            FightShippedBattle(() => (screen = GameObject.Find("LootDisplay(Clone)")?.GetComponent<LootingScreenUI>()) != null);
            // Single also asserts that the loot holds exactly one item row.
            var row = ((RectTransform)screen.Get("lootItemsContainer")).GetComponentsInChildren<ItemRow>().Single();
            var wear = (Button)screen.Get("detailsView").Get("btnWear");
            // The wear button starts disabled and becomes usable only once the row's select button
            // has been clicked.
            Assert.False(wear.IsInteractable());
            ((Button)row.Get("btnSelect")).onClick.Invoke();
            Assert.True(wear.IsInteractable());
            wear.onClick.Invoke();

            // Wearing swaps the weapons: the looted hasta is held and the gladius goes to the
            // stash. Undoing the equip then leaves the hasta in the stash instead.
            Assert.Equal("hasta", player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Equal(new[] { "gladius" }, player.Inventory.Weapon.Stash.GetItems().Select(w => w.ItemId));
            ((Button)screen.Get("btnUndoEquip")).onClick.Invoke();
            Assert.Equal(new[] { "hasta" }, player.Inventory.Weapon.Stash.GetItems().Select(w => w.ItemId));
            // Only the key and the start of its colour tag are checked, not the amount itself.
            Assert.StartsWith("LOOT_MONEY <color=", ((Component)screen.Get("additionalMoney")).GetComponent<Text>().text);
        }

        [Fact]
        public void TheEnemysDetailsOpenFromHisPlacement()
        {
            NewGame(StartGame());
            var enemyUI = (FighterPlacement)TheCombatUI().Get("enemyUI");

            FightShippedBattle(() => ((FighterUI)enemyUI.Get("fighterUI"))?.CurrentCharacter != null);
            ((Component)enemyUI.Get("detailsLauncher")).GetComponent<Button>().onClick.Invoke();

            var details = GameObject.Find("FighterDetails(Clone)").GetComponent<MainFighterDetails>();
            var equipment = (Component)details.Get("equipmentDisplay");
            Assert.Equal("Hasta", ((Text)equipment.GetComponent<NPFighterEquipmentDisplay>().Get("txtWeapon")).text);
            Assert.Equal("MOOD_STEADY", ((Text)details.GetComponentInChildren<MoodTextDisplay>().Get("txtMoodDescription")).text);
            ((Button)details.GetComponent<DestroyerOnClose>().Get("btnClose")).onClick.Invoke();
            // Unity destroys objects at the end of a frame, so the closed details window is looked
            // for again only after a frame has been stepped.
            Frames.Step();
            Assert.Null(GameObject.Find("FighterDetails(Clone)"));
        }
    }
}
