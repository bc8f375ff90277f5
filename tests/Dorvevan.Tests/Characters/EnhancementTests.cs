/*
 * Drives the enhancement screen the way a player would. Screen wires every container of the main
 * screen from small helpers, so one test can click attribute, skill, weapon and money options that
 * all draw on one EnhancementPoints tracker, then press Done to apply the choices to the player.
 * The other tests check the shield master help text on its own, and the cost and refund of a
 * single attribute.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Characters.UI.Enhancement;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Manual;
using Xunit;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Characters
{
    public class EnhancementTests
    {
        /// <summary>
        /// Each UI control sits on its own GameObject, made inactive and then woken like the
        /// scene's objects.
        /// </summary>
        private static T UI<T>() where T : Component => World.Make<T>();

        /// <summary>
        /// The same cost table is used by the screen and by the attribute test. The 50-value rows
        /// of the theory show it makes the first step from 50 cost 25 points.
        /// </summary>
        private static AttributeEnhancementCost AttributeCost() =>
            Asset<AttributeEnhancementCost>("AttrCost").Set("valueDivisor", 10).Set("stepIncrease", 5)
                .Set("extraCostThreshold", 70).Set("ultraCostThreshold", 90).Set("extraCostMultiplier", 2).Set("ultraCostMultiplier", 4);

        /// <summary>
        /// An attribute row: cost and value texts plus the increase and decrease buttons the tests
        /// click.
        /// </summary>
        private static IncreasableEnhancementUI Increasable() =>
            World.Make<IncreasableEnhancementUI>(u => u.Set("txtCost", UI<Text>()).Set("txtEnhancedValue", UI<Text>())
                .Set("btnIncrease", UI<Button>()).Set("btnDecrease", UI<Button>()));

        /// <summary>
        /// Invoking onClick calls the listeners directly, whatever the button's interactable state,
        /// so a test can press a button without an EventSystem.
        /// </summary>
        private static void Click(Component ui, string button) => ((Button)ui.Get(button)).onClick.Invoke();

        private static ItemPicture Picture() =>
            World.Make<ItemPicture>(p => p.Set("imgIcon", UI<Image>()).Set("txtCraftingQuality", UI<Text>()).Set("txtMaterialQuality", UI<Text>()));

        /// <summary>
        /// A weapon choice: its enhancement data carries the point cost and the weapon it grants,
        /// and the toggle selects it.
        /// </summary>
        private static WeaponEnhancementUI WeaponOption(string id, int cost) =>
            World.Make<WeaponEnhancementUI>(u => u
                .Set("containedWeapon", Asset<WeaponEnhancementData>(id).Set("cost", cost)
                    .Set("weaponSpecificData", Asset<WeaponSpecificData>(id).Set("weaponTypeData", WeaponType(id))))
                .Set("txtCost", UI<Text>()).Set("txtItemName", UI<Text>()).Set("toggle", UI<Toggle>())
                .Set("picture", Picture()).Set("btnCompare", UI<Button>()));

        /// <summary>
        /// The armor choice is built the same way as a weapon choice, but its type data is made for
        /// the given slot, either body armor or helmet.
        /// </summary>
        private static ArmorEnhancementUI ArmorOption(string id, EquipmentType type, int cost) =>
            World.Make<ArmorEnhancementUI>(u => u
                .Set("containedArmor", Asset<ArmorEnhancementData>(id).Set("cost", cost)
                    .Set("armorSpecificData", Asset<ArmorSpecificData>(id).Set("armorTypeData", ArmorType(id, type, 0, 0))))
                .Set("txtCost", UI<Text>()).Set("txtItemName", UI<Text>()).Set("toggle", UI<Toggle>())
                .Set("picture", Picture()).Set("btnCompare", UI<Button>()));

        /// <summary>
        /// Four options at levels 0 to 3, with ids prefix plus level and costs 0, 10, 20 and 30;
        /// the level-0 one costs nothing and is what the player ends up wearing when the test picks
        /// none.
        /// </summary>
        private static ArmorEnhancementContainerUI Armors(string prefix, EquipmentType type) =>
            World.Make<ArmorEnhancementContainerUI>(c => c
                .Set("defaultEnhancement", ArmorOption(prefix + "0", type, 0)).Set("level1Enhancement", ArmorOption(prefix + "1", type, 10))
                .Set("level2Enhancement", ArmorOption(prefix + "2", type, 20)).Set("level3Enhancement", ArmorOption(prefix + "3", type, 30)));

        private static SkillEnhancementUI SkillOption() =>
            World.Make<SkillEnhancementUI>(u => u.Set("txtCost", UI<Text>()).Set("toggle", UI<Toggle>()));

        /// <summary>
        /// The four controls the test clicks are passed in; every other slot gets a fresh control,
        /// so the screen starts up fully wired.
        /// </summary>
        private static EnhancementMain Screen(IncreasableEnhancementUI strength, IncreasableEnhancementUI money, SkillEnhancementUI shieldMaster, WeaponEnhancementUI weapon)
        {
            // All eight attribute rows need a control, and the factory gives them the shared cost
            // table and character limits.
            var attributes = World.Make<AttributeEnhancementContainerUI>(c => c
                .Set("strEnhancement", strength).Set("edrEnhancement", Increasable()).Set("conEnhancement", Increasable()).Set("qckEnhancement", Increasable())
                .Set("crdEnhancement", Increasable()).Set("chaEnhancement", Increasable()).Set("awaEnhancement", Increasable()).Set("intEnhancement", Increasable())
                .Set("attrContainerFactory", World.Make<AttributeEnhancementContainerFactory>(f => f.Set("costCalculator", AttributeCost()).Set("characterLimits", World.Limits()))));
            // Natural swordsman costs 30 points and shield master 20, and each adds a bonus of 10
            // to its skill.
            var skills = World.Make<SkillsEnhancementContainerUI>(c => c
                .Set("swordEnhancementUI", SkillOption()).Set("shieldEnhancementUI", shieldMaster)
                .Set("skillHelp", UI<EnhancementSkillHelp>()).Set("btnHelpNaturalSwordsman", UI<Button>()).Set("btnHelpShieldMaster", UI<Button>())
                .Set("skillsContainerFactory", World.Make<SkillsEnhancementContainerFactory>(f => f.Set("enhancementData", Asset<SkillsEnhancementData>("Skills")
                    .Set("naturalSwordsman", new SkillEnhancementData().Set("cost", 30).Set("bonus", 10))
                    .Set("shieldMaster", new SkillEnhancementData().Set("cost", 20).Set("bonus", 10))))));
            // The free default weapon is pugio; level 1 is the weapon option the test toggles.
            var weapons = World.Make<WeaponEnhancementContainerUI>(c => c
                .Set("defaultEnhancement", WeaponOption("pugio", 0)).Set("level1Enhancement", weapon)
                .Set("level2Enhancement", WeaponOption("spatha", 20)).Set("level3Enhancement", WeaponOption("hasta", 30)));
            var moneyContainer = World.Make<MoneyEnhancementContainerUI>(c => c.Set("moneyEnhancementUI", money)
                .Set("containerFactory", World.Make<MoneyEnhancementContainerFactory>(f => f.Set("costCalculator", Asset<MoneyEnhancementCost>("MoneyCost").Set("lowCostLimit", 10).Set("minCost", 20)))));
            var mainUI = World.Make<EnhancementMainUI>(m => m
                .Set("attrEnhancementContainerUI", attributes).Set("skillsEnhancemenetContainerUI", skills).Set("weaponEnhancementContainerUI", weapons)
                .Set("bodyArmorEnhancementContainerUI", Armors("lorica", EquipmentType.Armor)).Set("helmetEnhancementContainerUI", Armors("galea", EquipmentType.Helmet))
                .Set("moneyEnhancementContainerUI", moneyContainer)
                .Set("txtPointsLeft", UI<Text>()).Set("btnDone", UI<Button>()).Set("btnHelp", UI<Button>()).Set("helpRunner", UI<EnhancementHelpRunner>()));
            return World.Make<EnhancementMain>(e => e.Set("mainScreen", mainUI));
        }

        [Fact]
        public void SpendingAllThePointsEnhancesThePlayerWhenDone()
        {
            // Attributes of 50 match the rows the cost table prices at 25 for the first step, and
            // skills of 40 give a shield of 40 before the bonus.
            var player = World.Player(attributes: 50, skills: 40, money: 100);
            var strength = Increasable();
            var money = Increasable();
            var shieldMaster = SkillOption();
            var gladius = WeaponOption("gladius", 10);
            var main = Screen(strength, money, shieldMaster, gladius);
            bool done = false;
            // Done is raised when the done button is pressed, after the choices are applied.
            main.Done += (s, e) => done = true;

            // The total of 101 is set so that the five choices below use up every point.
            var points = new EnhancementPoints(101);
            // Init has to come before any click, so the rows are bound to this tracker.
            main.Init(points);
            Click(strength, "btnIncrease");
            Click(strength, "btnIncrease");
            ((Toggle)shieldMaster.Get("toggle")).isOn = true;
            ((Toggle)gladius.Get("toggle")).isOn = true;
            Click(money, "btnIncrease");
            Assert.Equal(0, points.Remaining);
            // The points-left text follows the tracker.
            Assert.Equal("0", ((Text)main.Get("mainScreen").Get("txtPointsLeft")).text);
            // With no points left, the increase button is turned off.
            Assert.False(((Button)strength.Get("btnIncrease")).interactable);

            Click((Component)main.Get("mainScreen"), "btnDone");

            Assert.True(done);
            // Strength went up two steps from 50 to 52, and the starting value used for exercised
            // attributes moves up with it.
            Assert.Equal(52, player.Attributes.Strength);
            Assert.Equal(52, player.ExercisableAttributesStartingValues.Strength);
            // Shield is 40 + 10 from the shield master bonus.
            Assert.Equal(50, player.Skills.Shield);
            Assert.True(player.PlayerEnhancement.ShieldMaster);
            Assert.False(player.PlayerEnhancement.NaturalSwordsman);
            Assert.True(player.PlayerEnhancement.HasSpentPoints);
            Assert.Equal("gladius", player.Inventory.Weapon.HeldWeapon.ItemId);
            // No armor or helmet was chosen, so the free level-0 pieces are worn.
            Assert.Equal("lorica0", player.Inventory.Armor.WornItem.ItemId);
            Assert.Equal("galea0", player.Inventory.Helmet.WornItem.ItemId);
            // The money increase adds 1 to the starting 100.
            Assert.Equal(101, player.Money.Wealth);
        }

        [Fact]
        public void TheShieldMasterHelpShowsTheShieldSkillAndItsEnhancedValue()
        {
            // The message keeps both placeholders in square brackets, and the help fills them with
            // the embellished values.
            World.ProvideLocalizer(("help.shield", "[base] -> [enhanced]"));
            var alerts = Lull.LullWorld.Alerts();
            var embellisher = Asset<NoticeEmbellisher>("Embellisher");
            // Short sword of 30 and natural swordsman's bonus of 25 differ from shield's 40 and
            // 10, so using the wrong skill or bonus would show other numbers than 40 and 50.
            var help = World.Make<EnhancementSkillHelp>(h => h.Set("shieldMessageLocKey", "help.shield")
                .Set("enhancedValPlaceholder", "enhanced").Set("baseValPlaceholder", "base")
                .Set("playerInitialSkills", World.Skills(40).Set("shortSword", 30)).Set("valueEmbellisher", embellisher)
                .Set("enhancementData", Asset<SkillsEnhancementData>("Skills").Set("naturalSwordsman", new SkillEnhancementData().Set("bonus", 25))
                    .Set("shieldMaster", new SkillEnhancementData().Set("bonus", 10))));

            help.ShowShieldMasterHelp();

            // The base value 40 and the enhanced value 40 + 10 = 50 each pass through the
            // embellisher before being put into the message.
            Assert.Equal(embellisher.DecorateText("40") + " -> " + embellisher.DecorateText("50"), alerts.Single());
        }

        /// <summary>
        /// Rows: a rich tracker near the 100 cap; 30 points buy one 25-point step from 50 and
        /// cannot pay for the next; 10 points buy nothing.
        /// </summary>
        [Theory]
        [InlineData(1000, 98, 776)]
        [InlineData(30, 50, 25)]
        [InlineData(10, 50, 0)]
        public void AnAttributeRisesWhilePointsAndLimitsAllowAndLoweringItRefunds(int points, int initial, int expectedSpent)
        {
            var tracker = new EnhancementPoints(points);
            // The helper checks each step against the tracker, the limits with a maximum of 100,
            // and the cost table.
            var attribute = new AttributeEnhancement(initial, new AttributeEnhancementHelper(tracker, World.Limits(), AttributeCost()));

            attribute.Increase();
            attribute.Increase();
            attribute.Increase();

            Assert.Equal(expectedSpent, tracker.Spent);
            // The value never goes below its start or above the limit maximum of 100, even after
            // three increases from 98.
            Assert.InRange(attribute.EnhancedValue, initial, 100);
            // Lowering repeats until nothing is left to refund.
            while (attribute.CanDecrease())
            {
                attribute.Decrease();
            }
            // Every point refunded and the value back at its start show that lowering undoes each
            // step exactly.
            Assert.Equal(0, tracker.Spent);
            Assert.Equal(initial, attribute.EnhancedValue);
        }
    }
}
