/*
 * Checks the fighter details screen copied from the first scene, and the reach comparer. A player
 * with a reach-2 gladius faces a spearman with a reach-4 polearm in an enclosed space. The screen
 * is expected to show the spearman's name, weapon, throwing skill 40 from Arena's skills, two
 * enclosed effects, and one reach row for the player. Text reads a Text field from a part of the
 * screen, or from a given display component on that part.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Fighters.Details;
using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Combat.Fighters.Details.UI;
using Vellezo.Dorvevan.Combat.Fighters.Details.UI.Reach;
using Vellezo.Dorvevan.Combat.UI;
using Dorvevan.Tests.Characters;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;

namespace Dorvevan.Tests.Combat
{
    public class FighterDetailsTests
    {
        // The first scene's details screen, as its launcher instantiates it.
        private static MainFighterDetails DetailsScreen() =>
            Object.Instantiate(FromFirstScene((root, prefabs) => Vellezo.Dorvevan.Host.FirstScene.FighterDetails(prefabs, World.Limits())));

        [Fact]
        public void TheDetailsOfAFighterShowHisEquipmentSkillsEffectsAndReachAgainstEachOpponent()
        {
            var player = Arena.Player<UIActionHandler>();
            player.Inventory.WieldWeapon(Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword).MakeWeapon());
            var spearman = Arena.Npc<AIActionHandler>("Spearman", Arena.Weapon("hasta", 4, WeaponSkillType.Polearm));
            // Enclosed is true for both sides. The spearman's polearm is not the exempt
            // ShortSword, and the screen lists both enclosed effects for him.
            Arena.Face(player, new ICharacter[] { spearman }, enclosed: true);
            var positions = new FighterUIPositionTracker();
            // Only the player is tracked, so the reach display builds a single row, named
            // "Player", showing reach 2.
            positions.AddFighterCharacter(player, 0);
            var screen = DetailsScreen();

            screen.DisplayCharacter(spearman, positions);

            Assert.Equal("Spearman", Text(screen, "nameDisplay", "txtName"));
            Assert.Equal("hasta", Text(screen, "equipmentDisplay", "txtWeapon", typeof(NPFighterEquipmentDisplay)));
            Assert.Equal("40", Text(screen, "skillsDisplay", "txtThrowingSkill", typeof(TextFighterSkillsDisplay)));
            var effects = ((RectTransform)((EffectsDisplayContainer)screen.Get("effectsDisplay")).Get("buttonsContainerTransform")).GetComponentsInChildren<EffectButton>();
            // Effect keys are sorted, so the check does not depend on button order.
            Assert.Equal(new[] { "EFFECT_ENCLOSEDDEFENSE", "EFFECT_ENCLOSEDWEAPON" }, effects.Select(b => (string)b.Get("infoLocKey")).OrderBy(k => k));
            var rows = ((Component)((Component)screen.Get("reachDisplay")).Get("rowsContainer")).GetComponentsInChildren<OpponentReachRow>();
            Assert.Equal("Player", ((Text)rows.Single().Get("txtOpponentName")).text);
            Assert.Equal("2", ((Text)rows.Single().Get("txtOpponentReach")).text);
            Assert.Equal("REACH_DISADVANTAGE", ((ReachIcon)rows.Single().Get("reachComparisonIcon")).Get("tooltipMessage"));
        }

        /// <summary>
        /// Reach 4 against 2 puts the opponent at a disadvantage, and an own penalty turns that
        /// into DeniedDisadvantageOpponent. Reach 2 against 4 gives the opponent the advantage,
        /// which the opponent's penalty denies. Equal reach 3 with both penalties compares as
        /// Equals.
        /// </summary>
        [Theory]
        [InlineData(4, 2, false, false, ReachComparison.DisadvantageOpponent)]
        [InlineData(4, 2, true, false, ReachComparison.DeniedDisadvantageOpponent)]
        [InlineData(2, 4, false, false, ReachComparison.AdvantageOpponent)]
        [InlineData(2, 4, false, true, ReachComparison.DeniedAdvantageOpponent)]
        [InlineData(3, 3, true, true, ReachComparison.Equals)]
        public void ReachIsComparedFromTheViewOfTheFighterShown(int ownReach, int opponentReach, bool ownPenalty, bool opponentPenalty, ReachComparison expected)
        {
            var own = Arena.Weapon("own", ownReach, WeaponSkillType.ShortSword).MakeWeapon();
            var opponent = Arena.Weapon("opponent", opponentReach, WeaponSkillType.ShortSword).MakeWeapon();

            Assert.Equal(expected, new OpponentReachComparer().CompareReach(own, opponent, ownPenalty, opponentPenalty));
        }

        private static string Text(MainFighterDetails screen, string part, string field, System.Type display = null)
        {
            var component = (Component)screen.Get(part);
            // A part can carry several components, so the first one of the given display type is
            // used; without a type, the part itself holds the field.
            object holder = display == null ? component : component.GetComponents<Component>().First(display.IsInstanceOfType);
            return ((Text)holder.Get(field)).text;
        }
    }
}
