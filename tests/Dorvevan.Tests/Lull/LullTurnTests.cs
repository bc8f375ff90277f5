/*
 * Tests the lull phase. MakeLull wires a lull prefab under an inactive holder and an inactive
 * LullInitializer that points at it, then wakes the initializer. Each test then drives the
 * TurnRunner and checks remaining turns, the cold-season flag, pay and alerts, or a save/load
 * round trip. Every test here that builds a lull calls LullWorld.Start before MakeLull, so the
 * player, localizer and random generator are already provided. Two tests skip MakeLull and call
 * FreeTurnsCounter and TurnSelector directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Lull;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Lull.Happenings.OpinionBased;
using Vellezo.Dorvevan.Lull.Misc;
using Vellezo.Dorvevan.Lull.Shop;
using Vellezo.Dorvevan.Lull.Shop.UI;
using Vellezo.Dorvevan.Lull.Turns;
using Vellezo.Dorvevan.Lull.UI;
using Xunit;
using static Dorvevan.Tests.Lull.LullWorld;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Lull
{
    public class LullTurnTests
    {
        /// <summary>
        /// Holds what the tests read back after waking. TurnRunner and ColdSeason are looked up
        /// under the initializer rather than taken from MakeLull's locals, because those locals
        /// point at components of the prefab under the inactive holder.
        /// </summary>
        internal class LullScene
        {
            public LullInitializer Initializer;
            public TurnRunner TurnRunner;
            public ColdSeasonTracker ColdSeason;
        }

        /// <summary>
        /// A selector that places no happening turns. RandomSelector and the foraging selector fall
        /// back to it.
        /// </summary>
        public static TurnSelector NoTurns() => Turns(0);

        /// <summary>
        /// Setting min and max to the same value fixes how many happening turns are chosen, so a
        /// test can expect an exact set.
        /// </summary>
        public static TurnSelector Turns(int happenings) =>
            Asset<TurnSelector>().Set("minHappenings", happenings).Set("maxHappenings", happenings).Set("extraHappeningRarity", 1);

        /// <summary>
        /// Each null argument becomes an empty array, and turnSelector becomes NoTurns(), so
        /// callers pass only the part a test exercises.
        /// </summary>
        public static RandomHappeningSelector RandomSelector(TurnSelector turns = null, RandomHappeningCluster[] clusters = null, TurnHappening[] fixedTurns = null) =>
            Asset<RandomHappeningSelector>().Set("randomHappeningClusters", clusters ?? new RandomHappeningCluster[0])
                .Set("fixedTurnHappenings", fixedTurns ?? new TurnHappening[0]).Set("turnSelector", turns ?? NoTurns())
                .Set("forbiddenTurnIntervals", new List<ForbiddenHappeningTurnInterval>());

        // The lull scene: its initializer with the configurable data, and the lull prefab it makes.
        internal static LullScene MakeLull(int turns, int coldStart = 99, int coldEnd = 99, int[] payTurns = null,
            RandomHappeningSelector randomSelector = null, TraitBasedHappeningSelector traitBased = null, OpinionIncidentSelector opinionIncidents = null,
            System.Action<ExtraDuty> extraDutySetup = null, ExtraDutyInitData extraPatrol = null, System.Action<GameObject> activities = null)
        {
            // The prefab sits under the inactive Prefabs holder, so none of its components run
            // Awake while the fields below are being set.
            var prefab = Child(Prefabs(), "Lull");
            var gateway = prefab.AddComponent<LullInitGateway>();

            // The cold-season tracker and pay handler share the Turns object with the runner.
            // MoneyMessages gives the "Pay of [QTY] [CUR]" text that the first test matches.
            var turnRunner = Child(prefab, "Turns").AddComponent<TurnRunner>();
            turnRunner.Set("coldSeasonTracker", turnRunner.gameObject.AddComponent<ColdSeasonTracker>())
                .Set("payHandler", turnRunner.gameObject.AddComponent<PayHandler>().Set("messageTpl", MoneyMessages()));

            var shop = Child(prefab, "Shop");
            var details = shop.AddComponent<ShopItemDetailsView>().Set("canvasGroup", shop.AddComponent<CanvasGroup>())
                .Set("detailsView", shop.AddComponent<ItemDetailsView>().Set("txtDetails", shop.AddComponent<Text>()));
            var moveOn = Child(prefab, "MoveOn").AddComponent<MoveOnButton>();
            moveOn.Set("btnMoveOn", moveOn.gameObject.AddComponent<Button>());
            // The title's Text is filled from lullPartNumber, which the first test checks as "II".
            var title = Child(prefab, "Title").AddComponent<LullPartTitle>();
            title.Set("txtPartNumber", title.gameObject.AddComponent<Text>());
            var extraDuty = Child(prefab, "ExtraDuty").AddComponent<ExtraDuty>();
            // Runs before the activity scan, so anything the callback adds to the ExtraDuty object
            // is seen by it.
            extraDutySetup?.Invoke(extraDuty);
            // The activities callback must run before the loop below, or the performers it adds
            // would get no ActivityStarter.
            activities?.Invoke(prefab);
            // The scan passes true, so inactive children are included; each performer gets a
            // starter bound to the same TurnRunner.
            foreach (var activity in prefab.GetComponentsInChildren<IActivityPerformer>(true))
            {
                ((Component)activity).gameObject.AddComponent<ActivityStarter>().Set("turnRunner", turnRunner);
            }

            // The shop handler is given the same TurnRunner as the activity starters.
            gateway.Set("turnRunner", turnRunner).Set("moveOnButton", moveOn).Set("extraPatrolDuty", extraDuty).Set("lullPartTitle", title)
                .Set("shopHandler", shop.AddComponent<ShopHandler>().Set("detailsView", details).Set("turnRunner", turnRunner)
                    .Set("afterTradeValidator", Asset<AfterTradeValidator>().Set("noWeaponMessage", "No weapon!")));

            // The initializer is created inactive, so every Set lands before its Awake, and Wake
            // comes last. Min and max turns are equal, which fixes the lull length. The cold
            // season defaults to turn 99, beyond the 2, 6 and 8 turn lulls used here. Null pay
            // turns become an empty list.
            var initializer = Inactive<LullInitializer>("LullInitializer")
                .Set("shopGenerator", Asset<ShopGenerator>())
                .Set("turnInitLengthData", Asset<TurnInitLengthData>().Set("minTurns", turns).Set("maxTurns", turns)
                    .Set("coldSeasonStart", coldStart).Set("coldSeasonEnd", coldEnd).Set("payTurns", (payTurns ?? new int[0]).ToList()))
                .Set("extraPatrolInitData", extraPatrol ?? Asset<ExtraDutyInitData>().Set("narrationChance", 0f))
                .Set("randomHappeningSelector", randomSelector ?? RandomSelector())
                .Set("foragingHappeningSelector", Asset<ForagingHappeningSelector>().Set("turnSelector", NoTurns()))
                .Set("traitBasedHappeningSelector", traitBased ?? Asset<TraitBasedHappeningSelector>().Set("happenings", new TraitBasedHappening[0]))
                .Set("opinionIncidentSelector", opinionIncidents ?? Asset<OpinionIncidentSelector>().Set("opinionIncidentFilters", new OpinionIncidentFilter[0]))
                .Set("lullPartNumber", "II")
                .Set("nextBattleInterludeScene", new SceneField().Set("sceneName", "Interlude2"))
                .Set("lullPrefab", gateway)
                .Wake();

            // The initializer is awake by now, and the lookups search only its own hierarchy.
            return new LullScene
            {
                Initializer = initializer,
                TurnRunner = initializer.GetComponentInChildren<TurnRunner>(),
                ColdSeason = initializer.GetComponentInChildren<ColdSeasonTracker>()
            };
        }

        [Fact]
        public void LullRunsItsTurnsWithPayAndColdSeason()
        {
            var player = Start(money: 100);
            var alerts = Alerts();

            // Five single-turn steps of a six-turn lull let the flag be sampled after each turn,
            // leaving one turn.
            var lull = MakeLull(turns: 6, coldStart: 3, coldEnd: 4, payTurns: new[] { 2 });
            var seasons = new List<bool>();
            for (int i = 0; i < 5; i++)
            {
                lull.TurnRunner.SpendTurns(1);
                seasons.Add(lull.ColdSeason.IsColdSeason);
            }

            Assert.Equal("II", lull.Initializer.GetComponentInChildren<LullPartTitle>().GetComponent<Text>().text);
            Assert.Equal(1, lull.TurnRunner.RemainingTurns);
            // The flag is set after turns 3 and 4 only, so coldStart and coldEnd are both
            // inclusive.
            Assert.Equal(new[] { false, false, true, true, false }, seasons);
            Assert.Equal(100 + 80, player.Money.Wealth); // half the yearly wage (200) less half the fixed costs (40)
            // Single() also proves the pay turn 2 was the only turn among the five that raised an
            // alert.
            Assert.Contains("Pay of 80 denarii", alerts.Single());
        }

        [Fact]
        public void NoTurnIsSpentOnceTheLullIsOver()
        {
            Start();
            var lull = MakeLull(turns: 2);

            // Asking for five turns in a two-turn lull stops at the last turn: the current turn
            // does not run past 2.
            lull.TurnRunner.SpendTurns(5);

            Assert.Equal(0, lull.TurnRunner.RemainingTurns);
            Assert.Equal(2, lull.TurnRunner.CurrentTurn);
        }

        [Fact]
        public void SavedTurnsAreLoadedBack()
        {
            Start();
            var lull = MakeLull(turns: 8, coldStart: 5, coldEnd: 7);
            // The round trip below shows the third and fifth constructor arguments come back as
            // RandomHappeningAllocatedTurns and PickedTraitBased.
            var saved = new Vellezo.Dorvevan.Management.Persistence.Data.SavedTurnRunner(8, 2, new[] { 3 }, new[] { 4 }, new[] { "TBH_1" });

            lull.TurnRunner.LoadData(saved);
            var resaved = lull.TurnRunner.GetSaveData();

            // The loaded current turn is 6, inside the 5 to 7 cold season, so the flag follows the
            // loaded turn even though no turn was spent.
            Assert.True(lull.ColdSeason.IsColdSeason);
            Assert.Equal(6, lull.TurnRunner.CurrentTurn);
            Assert.Equal(new[] { "TBH_1" }, resaved.PickedTraitBased);
            Assert.Equal(new[] { 3 }, resaved.RandomHappeningAllocatedTurns);
        }

        [Theory]
        [InlineData(2, new[] { 5 }, new[] { 8 }, 2)] // turns 3 and 4 come before the happening of turn 5
        [InlineData(5, new[] { 5 }, new[] { 8 }, 2)] // past happenings don't count
        [InlineData(2, new int[0], new int[0], 7)]   // nothing allocated: until the lull's end
        [InlineData(2, new[] { 3 }, new int[0], 0)]  // the next turn is a happening
        public void FreeTurnsLastUntilTheNextHappening(int currentTurn, int[] randomTurns, int[] foragingTurns, int expected)
        {
            // With nothing allocated, turn 2 of 10 gives 7, one short of the eight turns numbered
            // 3 to 10.
            var counter = new FreeTurnsCounter(10, currentTurn);

            // Both sources are passed together. In the first case the random turn 5 limits the
            // count before the foraging turn 8.
            Assert.Equal(expected, counter.NumberOfFreeTurns(new[] { randomTurns, foragingTurns }));
        }

        [Fact]
        public void HappeningTurnsStayWithinThePhase()
        {
            Start();
            // Start provides the random generator that SelectTurns uses.
            var selector = Turns(3);

            // The result is always exactly turns 1, 2 and 3, so turn 4 is never picked. Three
            // happenings between 1 and 4 leave no choice, and the 20 repeats check that random
            // picking keeps to that.
            for (int i = 0; i < 20; i++)
            {
                Assert.Equal(new[] { 1, 2, 3 }, selector.SelectTurns(1, 4, new int[0], new List<int>()).OrderBy(t => t));
            }
        }
    }
}
