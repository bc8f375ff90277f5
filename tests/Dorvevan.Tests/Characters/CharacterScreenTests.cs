/*
 * Checks the player's character screen and accomplishment lists against a player built by
 * World.Player with known attributes, skills and records. The first test wires every display the
 * screen reads, steps one frame and compares the shown texts, including an attribute lowered by
 * worn armor and drawn in the penalty color. The second test records defeated enemies and
 * decorations on the player and checks the names and order of the items the list containers
 * create. The localizer is given key and value pairs, so names are checked in their translated
 * form.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.UI;
using Vellezo.Dorvevan.Common.Textual;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Manual;
using Xunit;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Characters
{
    public class CharacterScreenTests
    {
        /// <summary>
        /// Pure red, compared for equality with the color of an attribute text that equipment
        /// lowers.
        /// </summary>
        private static readonly Color Penalty = new Color(1f, 0f, 0f, 1f);

        private static Text Txt() => World.Make<Text>();

        private static string Shown(Component ui, string field) => ((Text)ui.Get(field)).text;

        /// <summary>
        /// Wraps emphasized parts in &lt;b&gt; and &lt;/b&gt;, which is why the expected shared
        /// entry reads "&lt;b&gt;shared&lt;/b&gt; Hastatus".
        /// </summary>
        private static EmphasizedTextBuilder Emphasis() =>
            Asset<EmphasizedTextBuilder>("Emphasis").Set("highlighterBeginning", "<b>").Set("highlighterEnd", "</b>");

        [Fact]
        public void TheCharacterScreenShowsThePlayersAttributesSkillsRankAndWage()
        {
            var player = World.Player(attributes: 50, skills: 40);
            World.ProvideLocalizer(("miles", "Miles"), ("miles.desc", "A simple soldier"));
            // This armor lowers the shown awareness from 50 to 45 and marks it in the penalty
            // color, while strength stays at 50 in another color.
            player.Inventory.WearArmor(Armor("lorica", EquipmentType.Armor, awareness: 5, quickness: 3));
            var attributes = World.Make<TextAttributesDisplay>(d => d
                .Set("txtStrength", Txt()).Set("txtEndurance", Txt()).Set("txtConstitution", Txt()).Set("txtQuickness", Txt())
                .Set("txtCoordination", Txt()).Set("txtCharisma", Txt()).Set("txtAwareness", Txt()).Set("txtIntellect", Txt())
                .Set("eqPenaltyColor", Penalty));
            var skills = World.Make<DisplaySkills>(d => d.Set("txtShortSword", Txt()).Set("txtShield", Txt()).Set("txtJavelin", Txt()));
            var secondary = World.Make<DisplaySecondarySkills>(d => d.Set("txtLongSword", Txt()).Set("txtPolearm", Txt()).Set("txtAxeMace", Txt()));
            var wage = World.Make<DisplayWage>(d => d.Set("txtYearlyWage", Txt()).Set("txtFixedCosts", Txt()).Set("txtNetIncome", Txt()));
            var acies = World.Make<DisplayAcies>(d => d.Set("txtAcies", Txt()));
            var rank = World.Make<DisplayRank>(d => d.Set("txtRankName", Txt()).Set("txtRankDescription", Txt()).Set("displayWage", wage).Set("displayAcies", acies));
            // The attributes display container is added to the attributes display's own object.
            var screen = World.Make<PlayerCharacterScreen>(s => s
                .Set("attributesDisplayContainer", attributes.gameObject.AddComponent<AttributesDisplayContainer>())
                .Set("skillsDisplay", skills).Set("secondarySkillsDisplay", secondary).Set("rankDisplay", rank)
                .Set("txtPlayerName", Txt()).Set("helpRunner", World.Make<PlayerScreenHelpRunner>()).Set("btnHelp", World.Make<Button>()));

            // One step lets the screen fill all of its displays.
            Frames.Step();

            Assert.Equal("Player", Shown(screen, "txtPlayerName"));
            Assert.Equal("50", Shown(attributes, "txtStrength"));
            Assert.Equal("45", Shown(attributes, "txtAwareness"));
            Assert.Equal(Penalty, ((Text)attributes.Get("txtAwareness")).color);
            Assert.NotEqual(Penalty, ((Text)attributes.Get("txtStrength")).color);
            Assert.Equal("40", Shown(skills, "txtShortSword"));
            // Secondary skills differ from the 40 set for every skill: long sword shows 32 and
            // polearm shows 20.
            Assert.Equal("32", Shown(secondary, "txtLongSword"));
            Assert.Equal("20", Shown(secondary, "txtPolearm"));
            // The rank name passes through the localizer, so the key "miles" shows as "Miles".
            Assert.Equal("Miles", Shown(rank, "txtRankName"));
            Assert.Equal("Hastati", Shown(acies, "txtAcies"));
            // Net income is the wage plus the fixed costs: 200 + (-50) = 150.
            Assert.Equal("200", Shown(wage, "txtYearlyWage"));
            Assert.Equal("-50", Shown(wage, "txtFixedCosts"));
            Assert.Equal("150", Shown(wage, "txtNetIncome"));
        }

        [Fact]
        public void TheAccomplishmentsListTheVanquishedByKindAndTheDecorationsByValue()
        {
            var player = World.Player();
            World.ProvideLocalizer(("enemy.hastatus", "Hastatus"), ("vanquished.shared", "shared"));
            // Two plain entries of the same kind and one shared entry produce only two list items:
            // the plain kind once, and the shared kind with the emphasized prefix.
            player.DefeatedEnemies.AddVanquished("enemy.hastatus", 10);
            player.DefeatedEnemies.AddVanquished("enemy.hastatus", 10);
            player.DefeatedEnemies.AddSharedVanquished("enemy.hastatus", 5);
            var crown = Asset<Decoration>("corona").Set("decorationId", "corona").Set("decorationTitle", "corona").Set("value", 100);
            var armilla = Asset<Decoration>("armilla").Set("decorationId", "armilla").Set("decorationTitle", "armilla").Set("value", 20);
            // The armilla is added before the crown, yet the crown, worth 100, is listed ahead of
            // the armilla, worth 20.
            player.DecorationsCase.AddDecoration(armilla, 3);
            player.DecorationsCase.AddDecoration(crown, 1);

            // This configured item is the prefab that the container copies for each entry.
            var vanquishedItem = World.Make<VanquishedListItem>(i => i.Set("txtName", i.gameObject.AddComponent<Text>()).Set("txtQuantity", new GameObject().AddComponent<Text>())
                .Set("sharedLocKey", "vanquished.shared").Set("woundedLocKey", "vanquished.wounded")
                .Set("quantityEmphasizer", Emphasis()).Set("nonStandardEmphasizer", Emphasis()));
            var vanquished = World.Make<VanquishedListContainer>(c => c.Set("listItemPrefab", vanquishedItem).Set("txtNoVanquished", new GameObject().AddComponent<Text>()));
            var decorationItem = World.Make<DecorationListItem>(i => i.Set("icon", i.gameObject.AddComponent<Image>()).Set("txtName", i.gameObject.AddComponent<Text>())
                .Set("txtQuantity", new GameObject().AddComponent<Text>()).Set("quantityEmphasizer", Emphasis()));
            var decorations = World.Make<DecorationListContainer>(c => c.Set("listItemPrefab", decorationItem).Set("txtNoDecorations", new GameObject().AddComponent<Text>()));

            // The names are read without stepping a frame, so the containers hold their items as
            // soon as they are made.
            var vanquishedNames = vanquished.GetComponentsInChildren<VanquishedListItem>().Select(i => Shown(i, "txtName")).ToArray();
            var decorationNames = decorations.GetComponentsInChildren<DecorationListItem>().Select(i => Shown(i, "txtName")).ToArray();

            Assert.Equal(new[] { "Hastatus", "<b>shared</b> Hastatus" }, vanquishedNames);
            Assert.Equal(new[] { "corona", "armilla" }, decorationNames);
        }
    }
}
