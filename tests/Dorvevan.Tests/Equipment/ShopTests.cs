using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Lull.Shop;
using Vellezo.Dorvevan.Lull.Shop.Tabs;
using Vellezo.Dorvevan.Lull.Shop.UI;
using Vellezo.Dorvevan.Lull.UI;
using Xunit;
using static Dorvevan.Tests.Equipment.ShopScene;

namespace Dorvevan.Tests.Equipment
{
    public class ShopTests
    {
        [Fact]
        public void SearchingTheShopAndBuyingAnItemEquipsItForItsInflatedPrice()
        {
            var scene = Open(money: 100, charisma: 10, items: 2);

            Click(scene.BtnSearch);
            var rows = scene.ShopItems.GetComponentsInChildren<ShopItemRow>();
            Assert.Equal(2, rows.Length);
            Assert.Equal(4, scene.TurnRunner.RemainingTurns);
            Assert.Equal("91", ((Text)rows[0].Get("txtPrice")).text);

            Click((Button)rows[0].Get("btnSelect"));
            Click((Button)scene.Details.Get("btnCompare"));
            var comparison = scene.ComparisonParent.GetComponentInChildren<ItemComparison>();
            Assert.Contains("ITEM_DAMAGE: 3-7", ((Text)((ItemDetailsView)comparison.Get("comparingItem")).Get("txtDetails")).text);
            var held = scene.Player.Inventory.Weapon.HeldWeapon;
            Assert.StartsWith(held.DisplayName(), ((Text)((ItemDetailsView)comparison.Get("equippedItem")).Get("txtDetails")).text);

            Click((Button)scene.Details.Get("btnBuy"));

            Assert.Equal(9, scene.Player.Money.Wealth);
            Assert.Equal("9", scene.TxtMoney.text);
            Assert.Equal("gladius", scene.Player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Contains(held, scene.Player.Inventory.Weapon.Stash.GetItems());
            Assert.Single(scene.ShopItems.GetComponentsInChildren<ShopItemRow>());
        }

        [Fact]
        public void SellingTheSpareWeaponPaysItsScrapValueAndPutsItInTheShop()
        {
            var scene = Open(money: 100);
            var inventory = scene.Player.Inventory;
            var held = inventory.Weapon.HeldWeapon;
            inventory.ToStorage(Items.Weapon("spatha"));

            Click(scene.BtnSell);
            Frames.Step();
            var sales = scene.SaleScreen.GetComponentInChildren<SalesHandler>();
            var inventoryRows = ((RectTransform)sales.Get("inventoryItemsContainer")).GetComponentsInChildren<SellItemRow>();
            Assert.Equal(2, inventoryRows.Length);

            RightClick((RightClickButton)inventoryRows[1].Get("rightClickButton"));
            var onSale = (SellingItemList)sales.Get("sellingItemList");
            Assert.True(onSale.HasItemsOnSale);
            Assert.Single(((RectTransform)sales.Get("inventoryItemsContainer")).GetComponentsInChildren<SellItemRow>());
            Assert.Equal("25", ((Text)((TotalSalePrice)onSale.Get("totalSalePrice")).Get("totalText")).text);

            Click((Button)onSale.Get("btnConfirm"));

            Assert.Equal(125, scene.Player.Money.Wealth);
            Assert.Same(held, inventory.Weapon.HeldWeapon);
            Assert.Empty(inventory.Weapon.Stash.GetItems());
            Assert.True(scene.Shop.HasItems);
            Assert.Equal("spatha", ((Text)scene.ShopItems.GetComponentsInChildren<ShopItemRow>().Single().Get("txtName")).text);
        }

        [Fact]
        public void SellingTheEquippedWeaponWieldsTheSpareOne()
        {
            using var data = Management.Stage.TempData();
            PlayerPrefs.SetInt("STOP_EQUIPPED_SALE", 1);
            var scene = Open(money: 100);
            var spatha = Items.Weapon("spatha");
            scene.Player.Inventory.ToStorage(spatha);

            Click(scene.BtnSell);
            Frames.Step();
            var sales = scene.SaleScreen.GetComponentInChildren<SalesHandler>();
            var equippedRow = ((RectTransform)sales.Get("inventoryItemsContainer")).GetComponentsInChildren<SellItemRow>()[0];
            RightClick((RightClickButton)equippedRow.Get("rightClickButton"));
            Click((Button)((SellingItemList)sales.Get("sellingItemList")).Get("btnConfirm"));

            Assert.Same(spatha, scene.Player.Inventory.Weapon.HeldWeapon);
            Assert.Empty(scene.Player.Inventory.Weapon.Stash.GetItems());
            Assert.Equal(125, scene.Player.Money.Wealth);
        }

        [Theory]
        [InlineData(10, 91)]
        [InlineData(30, 77)]
        public void ShopPricesGrowLessWithCharismaDownToTheMinimum(int charisma, int price)
        {
            var inflater = Items.Asset<PriceInflater>("Inflater").Set("maxGrowth", 0.5f).Set("growthReductionPerCharisma", 0.02f).Set("minGrowth", 0.1f);

            inflater.SetGrowthCoefficient(charisma);

            Assert.Equal(price, inflater.InflatedPrice(70));
        }

        [Theory]
        [InlineData(true, "EquippedOnSale")]
        [InlineData(false, "NoBackupOnSale")]
        public void SellingTheEquippedWeaponAsksTheConfirmMatchingTheBackup(bool hasBackup, string confirm)
        {
            var tab = new GameObject("Tab").AddComponent<WeaponSaleTab>()
                .Set("equippedOnSaleConfirmData", Items.Asset<ConfirmData>("EquippedOnSale"))
                .Set("noBackupOnSaleConfirmData", Items.Asset<ConfirmData>("NoBackupOnSale"));

            var handler = tab.MakeEquippedOnSaleHandler(null, hasBackup);

            Assert.Equal(confirm, ((ConfirmData)handler.Get("confirmData")).name);
            Assert.Equal("NoBackupOnSale", ((ConfirmData)tab.MakeNoLeftOnSaleHandler(null).Get("confirmData")).name);
        }

        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 1)]
        public void ClosingTheShopBoardClosesTheTradeWarningAnUnarmedPlayer(bool armed, int warnings)
        {
            var scene = Open();
            var alerts = Lull.LullWorld.Alerts();
            if (!armed)
            {
                scene.Player.Inventory.Weapon.Clear();
            }

            Click((Button)scene.MainUi.GetComponent<SubBoard>().Get("btnClose"));

            Assert.Equal(warnings, alerts.Count(a => a.Contains("NO_WEAPON")));
            Assert.False(scene.MainUi.gameObject.activeSelf);
        }

        [Fact]
        public void SearchIsDisabledOnceTheLullHasNoTurnsLeft()
        {
            var scene = Open();

            scene.TurnRunner.SpendTurns(5);

            Assert.False(scene.BtnSearch.interactable);
        }
    }
}
