using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat.Fighters.Details;
using Vellezo.Dorvevan.Combat.Fighters.Details.UI;
using Vellezo.Dorvevan.Combat.Looting.Display.UI;
using Vellezo.Dorvevan.Combat.UI;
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

            FightShippedBattle(() => (screen = GameObject.Find("LootDisplay(Clone)")?.GetComponent<LootingScreenUI>()) != null);
            var row = ((RectTransform)screen.Get("lootItemsContainer")).GetComponentsInChildren<ItemRow>().Single();
            ((Button)row.Get("btnSelect")).onClick.Invoke();
            ((Button)screen.Get("detailsView").Get("btnWear")).onClick.Invoke();

            Assert.Equal("hasta", player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.StartsWith("LOOT_MONEY <color=", ((Component)screen.Get("additionalMoney")).GetComponent<Text>().text);
        }

        [Fact]
        public void TheEnemysDetailsOpenFromHisPlacement()
        {
            NewGame(StartGame());
            var enemyUI = (FighterPlacement)TheCombatUI().Get("enemyUI");

            FightShippedBattle(() => ((FighterUI)enemyUI.Get("fighterUI"))?.CurrentCharacter != null);
            ((Component)enemyUI.Get("detailsLauncher")).GetComponent<Button>().onClick.Invoke();

            var equipment = (Component)GameObject.Find("FighterDetails(Clone)").GetComponent<MainFighterDetails>().Get("equipmentDisplay");
            Assert.Equal("Hasta", ((Text)equipment.GetComponent<NPFighterEquipmentDisplay>().Get("txtWeapon")).text);
        }
    }
}
