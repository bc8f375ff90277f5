using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Equipment.Generators;
using Vellezo.Dorvevan.Equipment.Generators.Whole;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Host;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Lull.Shop;
using Vellezo.Dorvevan.Lull.Shop.Tabs;
using Vellezo.Dorvevan.Lull.Shop.UI;
using Vellezo.Dorvevan.Lull.Turns;
using Vellezo.Dorvevan.Lull.UI;
using static Dorvevan.Tests.Lull.LullWorld;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Equipment
{
    // The shop board of the lull scene with its prefabs, filled in as the designers fill them.
    internal class ShopScene
    {
        public PlayerCharacter Player;
        public TurnRunner TurnRunner;
        public ShopHandler Shop;
        public MainShopUI MainUi;
        public ShopItemDetailsView Details;
        public Button BtnSearch, BtnSell;
        public Text TxtMoney;
        public RectTransform ShopItems, SaleScreen, ComparisonParent;

        public static void Click(Button button) =>
            button.OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Left });

        public static void RightClick(RightClickButton button) =>
            button.OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Right });

        public static T Ui<T>(GameObject parent, string name) where T : Component => Child(parent, name).AddComponent<T>();

        public static RectTransform Rect(GameObject parent, string name) => (RectTransform)Child(parent, name).transform;

        // A shop search finds this weapon, made one quality step better than its type.
        public static ShopGenerator Generator(WeaponTypeData found, int items) =>
            Asset<ShopGenerator>()
                .Set("weaponGenerators", new List<WeightedWeaponGenerator> { new WeightedWeaponGenerator().Set("value",
                    Asset<WeaponGenerator>().Set("baseWeapon", found).Set("qualityGen", Asset<QualityGenerator>()
                        .Set("goodQualityChance", 1f).Set("maxQuality", 10).Set("awaWeight", 1).Set("intWeight", 1))) })
                .Set("armorGenerators", new List<WeightedArmorGenerator>())
                .Set("minItems", items).Set("maxItems", items)
                .Set("weaponDetailsLabelSet", FirstScene.WeaponLabels()).Set("armorDetailsLabelSet", FirstScene.ArmorLabels());

        private static T Row<T>(GameObject prefabs, string name) where T : ShopItemRow
        {
            var go = Child(prefabs, name);
            var picture = Ui<ItemPicture>(go, "Picture");
            picture.Set("imgIcon", Ui<Image>(go, "Icon")).Set("txtCraftingQuality", Ui<Text>(go, "Crafting")).Set("txtMaterialQuality", Ui<Text>(go, "Material"));
            return go.AddComponent<T>().Set("txtName", Ui<Text>(go, "Name")).Set("picture", picture)
                .Set("btnSelect", go.AddComponent<Button>()).Set("txtPrice", Ui<Text>(go, "Price"));
        }

        // The sale screen prefab: the player's items by tab, the items on sale and their total.
        private static SalesHandler SalesPrefab(GameObject prefabs)
        {
            var sellRow = Row<SellItemRow>(prefabs, "SellItemRow");
            sellRow.Set("rightClickButton", sellRow.gameObject.AddComponent<RightClickButton>());
            var scrapper = Asset<LootMoneyScrapper>().Set("scrapMultiplier", 0.5f);

            var root = Child(prefabs, "Sales");
            var modal = Ui<ItemDetailModalDisplay>(root, "Modal");
            modal.Set("detailsView", FirstScene.DetailsView(modal.gameObject)).Set("btnClose", Ui<Button>(modal.gameObject, "Close"));
            var onSale = Ui<SellingItemList>(root, "OnSale");
            var empty = Ui<EmptyMutableContainer>(root, "OnSaleContainer");
            empty.Set("displayWhenEmpty", Rect(empty.gameObject, "Empty")).Set("containerTransform", empty.transform);
            var total = Ui<TotalSalePrice>(root, "Total").Set("sellPriceReducer", scrapper);
            total.Set("totalText", total.gameObject.AddComponent<Text>());
            onSale.Set("detailsDisplay", modal).Set("onSaleItemsContainer", empty).Set("totalSalePrice", total).Set("sellPriceReducer", scrapper)
                .Set("itemRowPrefab", sellRow).Set("btnConfirm", Ui<Button>(root, "Confirm")).Set("btnCancel", Ui<Button>(root, "Cancel"));

            var sales = root.AddComponent<SalesHandler>().Set("sellingItemList", onSale).Set("inventoryItemsContainer", Rect(root, "Inventory"))
                .Set("itemRowPrefab", sellRow).Set("detailsDisplay", modal).Set("sellPriceReducer", scrapper);
            var confirms = Asset<ModalConfirmFactory>().Set("stopOptionHandler", Asset<PrefConfirmOptionWrapper>());
            var weaponTab = Ui<WeaponSaleTab>(root, "WeaponTab");
            weaponTab.gameObject.GetComponent<Toggle>().isOn = true;
            weaponTab.Set("salesHandler", sales).Set("modalConfirmFactory", confirms)
                .Set("equippedOnSaleConfirmData", Asset<ConfirmData>("EquippedOnSale").Set("stopShowingOptionName", "STOP_EQUIPPED_SALE")).Set("noBackupOnSaleConfirmData", Asset<ConfirmData>("NoBackupOnSale"))
                .Set("labels", FirstScene.WeaponLabels());
            Ui<ArmorArmorSaleTab>(root, "ArmorTab").Set("salesHandler", sales).Set("modalConfirmFactory", confirms)
                .Set("equippedOnSaleConfirmData", Asset<ConfirmData>("EquippedOnSale")).Set("labels", FirstScene.ArmorLabels());
            root.AddComponent<MainSalesUI>().Set("salesHandler", sales).Set("btnClose", Ui<Button>(root, "Close"))
                .Set("btnHelp", Ui<Button>(root, "Help")).Set("helpAlerts", root.AddComponent<AlertSet>());
            return sales;
        }

        // Game start, the lull with its turns, then the shop board as the lull scene holds it.
        public static ShopScene Open(int money = 100, int charisma = 10, int items = 2)
        {
            var scene = new ShopScene { Player = Start(charisma: charisma, intellect: 90, money: money) };
            scene.TurnRunner = Lull.LullTurnTests.MakeLull(turns: 5).TurnRunner;

            var prefabs = Prefabs();
            var rowPrefab = Row<ShopItemRow>(prefabs, "ShopItemRow");

            var board = new GameObject("ShopBoard");
            board.SetActive(false);
            scene.ShopItems = Rect(board, "ShopItems");
            scene.SaleScreen = Rect(board, "SaleScreen");
            scene.ComparisonParent = Rect(board, "SubWindows");
            var detailsGo = Child(board, "ItemDetails");
            scene.Details = detailsGo.AddComponent<ShopItemDetailsView>().Set("btnCompare", Ui<Button>(detailsGo, "Compare"))
                .Set("btnBuy", Ui<Button>(detailsGo, "Buy")).Set("detailsView", FirstScene.DetailsView(detailsGo)).Set("txtPrice", Ui<Text>(detailsGo, "Price"))
                .Set("canvasGroup", detailsGo.AddComponent<CanvasGroup>()).Set("comparisonPrefab", FirstScene.Comparison(prefabs))
                .Set("purchaser", detailsGo.AddComponent<ItemPurchaser>()).Set("subWindowsParent", scene.ComparisonParent);
            scene.Shop = board.AddComponent<ShopHandler>()
                .Set("priceInflater", Asset<PriceInflater>().Set("maxGrowth", 0.5f).Set("growthReductionPerCharisma", 0.02f).Set("minGrowth", 0.1f))
                .Set("detailsView", scene.Details).Set("itemRowPrefab", rowPrefab).Set("shopItemsContainer", scene.ShopItems)
                .Set("saleScreenContainer", scene.SaleScreen).Set("salesHandlerPrefab", SalesPrefab(prefabs))
                .Set("afterTradeValidator", Asset<AfterTradeValidator>().Set("noWeaponMessage", "NO_WEAPON"))
                .Set("turnRunner", scene.TurnRunner);
            scene.BtnSearch = Ui<Button>(board, "Search");
            scene.BtnSell = Ui<Button>(board, "Sell");
            var subBoard = board.AddComponent<SubBoard>().Set("btnClose", Ui<Button>(board, "CloseBoard"));
            scene.MainUi = board.AddComponent<MainShopUI>().Set("btnSearch", scene.BtnSearch).Set("btnSell", scene.BtnSell)
                .Set("txtTitle", Ui<Text>(board, "Title"))
                .Set("modalConfirmFactory", Asset<ModalConfirmFactory>().Set("stopOptionHandler", Asset<PrefConfirmOptionWrapper>()))
                .Set("searchConfirmRequest", Asset<ConfirmData>("SearchConfirm")).Set("closeConfirmRequest", Asset<ConfirmData>("CloseConfirm"))
                .Set("shopHandler", scene.Shop).Set("shopSubBoard", subBoard).Set("turnRunner", scene.TurnRunner);
            var moneyDisplay = Ui<MoneyDisplay>(board, "Money");
            scene.TxtMoney = Ui<Text>(board, "TxtMoney");
            moneyDisplay.Set("txtCurrentMoney", scene.TxtMoney);

            scene.Shop.InitShop(Generator(Items.WeaponType("gladius"), items));
            board.SetActive(true);
            Frames.Step();
            return scene;
        }
    }
}
