/*
 * Builds a small foraging setup and walks it through one round trip: a 10 x 10 map is generated,
 * the mover steps onto a plain tile, collects its supplies, returns to the start and then tries a
 * move that is refused. The map, mover, tile info panel, current tile processor and MainForaging
 * are wired together by hand, and the time in ForagingData is checked after each step. Each test
 * instance opens the management scene and subscribes to two static events, collecting alert texts
 * and counting returns to the start. Components passed through Keep are destroyed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Dorvevan.Tests.Characters;
using Vellezo.Dorvevan.Foraging;
using Vellezo.Dorvevan.Foraging.Ambushes;
using Vellezo.Dorvevan.Foraging.Movement;
using Vellezo.Dorvevan.Foraging.SettlementHappenings;
using Vellezo.Dorvevan.Foraging.UI;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Utils;
using Xunit;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Management
{
    /// <summary>
    /// The constructor subscribes to static events, so Dispose must unsubscribe them; otherwise a
    /// later test would still call handlers that write into this instance's fields.
    /// </summary>
    public class ForagingTests : IDisposable
    {
        /// <summary>
        /// Disposed last, after the kept scene objects are destroyed.
        /// </summary>
        private readonly IDisposable data = Stage.TempData();
        /// <summary>
        /// Holds every alert message raised during the test; the assertions use Contains, so the
        /// order of messages does not matter.
        /// </summary>
        private readonly List<string> alerts = new List<string>();
        private readonly List<GameObject> scene = new List<GameObject>();
        /// <summary>
        /// Counts BackToStart events; the walk expects exactly one, raised when the mover comes
        /// back to the start tile.
        /// </summary>
        private int backToStart;

        public ForagingTests()
        {
            Stage.OpenManagementScene();
            AlertDispatcher.MessageDispatched += Collect;
            BackToStartListener.BackToStart += BackToStart;
        }

        public void Dispose()
        {
            AlertDispatcher.MessageDispatched -= Collect;
            BackToStartListener.BackToStart -= BackToStart;
            // Only game objects registered through Keep are destroyed here.
            scene.ForEach(UnityEngine.Object.Destroy);
            data.Dispose();
        }

        private void Collect(object sender, AlertEventArgs alert) => alerts.Add(alert.Message);

        private void BackToStart(object sender, EventArgs e) => backToStart++;

        /// <summary>
        /// Registers the component's game object for destruction in Dispose and returns the same
        /// component, so a call can be wrapped inline.
        /// </summary>
        private T Keep<T>(T component) where T : Component
        {
            scene.Add(component.gameObject);
            return component;
        }

        /// <summary>
        /// Builds a tile prefab with a sprite renderer, a collider and the "Map" layer, then moves
        /// it to (1000, 1000), away from the positions the test checks for generated tiles.
        /// </summary>
        private Tile TilePrefab(TileType type, float supplyLevel = 0f)
        {
            var tile = Keep(World.Make<Tile>(t =>
            {
                t.Set("tileType", type).Set("supplyLevel", supplyLevel);
                t.gameObject.AddComponent<SpriteRenderer>();
                t.gameObject.AddComponent<Collider2D>();
                t.gameObject.layer = LayerMask.NameToLayer("Map");
            }));
            tile.transform.position = new Vector3(1000f, 1000f);
            return tile;
        }

        /// <summary>
        /// Builds a TileType asset with one sprite, the given movement cost and resource
        /// coefficient, and an ambush risk of zero for every type.
        /// </summary>
        private static TileType Type(string name, float movementCost, float resources = 1f) =>
            Items.Asset<TileType>().Set("tileName", name).Set("sprite", new[] { new Sprite() })
                .Set("resourceCoefficient", resources).Set("movementCost", movementCost).Set("ambushRisk", 0f);

        private static TimeCostText Cost() => World.Make<TimeCostText>(t => t.gameObject.AddComponent<Text>());

        [Fact]
        public void TheForagingMapIsGeneratedAndThePlayerMovesCollectsAndComesBackToTheStart()
        {
            World.Player();
            var start = TilePrefab(Type("tile_start", 1f));
            // The start prefab carries the BackToStartListener whose event the handler counts.
            start.gameObject.AddComponent<BackToStartListener>();
            var settlement = Type("tile_settlement", 3f);
            // With maxTime 100 the test expects 99 right after start, which matches the start
            // type's movement cost of 1.
            var data = Items.Asset<ForagingData>().Set("maxTime", 100f).Set("suppliesGoal", 50f).Set("collectMaxCost", 15f)
                .Set("ambushMaxCooldown", 2).Set("intCollectCostDiscount", 0.05f).Set("awaCollectInfluence", 0.01f)
                .Set("characterLimitsSettings", World.Limits());
            var mover = Keep(World.Make<ForagingMover>(m => m.Set("moveTime", 0.05f).Set("dragResistance", 1f)));
            // Ten by ten with sub-grids of 5 gives four sub-grids; the plain prefab has supply
            // level 3 and the settlement prefab 5, and the opinion modifier uses equal minimum and
            // maximum, so each drop is -100 and each increase 100.
            var map = Keep(World.Make<Map>(m => m.Set("height", 10).Set("width", 10).Set("subGridSize", 5).Set("foragingMover", mover)
                .Set("distanceSettings", Items.Asset<ForagingMapDistanceSet>().Set("startToSettlementMin", 3).Set("startToRichAreaDistance", 2))
                .Set("startTile", start).Set("plainTile", TilePrefab(Type("tile_plain", 2f), 3f))
                .Set("forestTile", TilePrefab(Type("tile_forest", 4f))).Set("settlementTile", TilePrefab(settlement, 5f))
                .Set("hillTile", TilePrefab(Type("tile_hill", 5f))).Set("minSettlements", 1).Set("maxSettlements", 2)
                .Set("supOpinionSettlementsModifier", Items.Asset<SuperiorOpinionSettlementsModifier>().Set("levelDropMin", -100)
                    .Set("levelDropMax", -100).Set("levelIncreaseMin", 100).Set("levelIncreaseMax", 100))
                .Set("richAreaResourceLevels", new AreaResourceInterval[0])));
            // Wired into the tile info panel as btnCollect; invoking its onClick later performs
            // the collect.
            var collect = World.Make<Button>();
            var tileInfo = World.Make<TileInfo>(i => i.Set("txtTileType", World.Make<Text>()).Set("txtMovementCost", World.Make<Text>())
                .Set("txtAmbushChance", World.Make<Text>()).Set("imgAvailableSupplies", World.Make<Image>()).Set("btnCollect", collect)
                .Set("btnOpportunity", World.Make<Button>()).Set("txtOpportunityTitle", World.Make<Text>())
                .Set("tctCollectCost", Cost()).Set("tctOpportunityCost", Cost()).Set("maxExpectedTileResources", 10f));
            // The settlement processor gets no fixed happenings, and the invalid-move key set here
            // is the alert looked for at the end.
            var processor = World.Make<CurrentTileProcessor>(p => p.Set("foragingMover", mover).Set("tileInfo", tileInfo).Set("foragingData", data)
                .Set("settlementProcessor", World.Make<SettlementProcessor>(s => s.Set("settlementTileType", settlement)
                    .Set("fixedHappenings", Items.Asset<SettlementHappeningSet>().Set("happenings", new SettlementHappening[0]))))
                .Set("invalidMoveMessage", "foraging_invalid_move"));
            var foraging = World.Make<MainForaging>(f => f.Set("map", map).Set("foragingData", data).Set("currentTileProcessor", processor)
                .Set("startMessage", "foraging_start"));
            // Ambushes and settlement happenings receive empty sets before the first frame is
            // stepped.
            foraging.InitPossibleAmbushes(Items.Asset<AmbushSet>());
            foraging.InitSpecificSettlementHappenings(Items.Asset<SettlementHappeningSet>().Set("happenings", new SettlementHappening[0]));
            Frames.Step();

            var tiles = map.GetComponentsInChildren<Tile>();
            // 100 tiles is height 10 times width 10.
            Assert.Equal(100, tiles.Length);
            Assert.Equal(new Vector3(0f, -5f, 0f), tiles.Single(t => t.GetLocalizedName() == "tile_start").transform.position);
            var settlements = tiles.Where(t => t.IsOfTileType(settlement)).ToList();
            Assert.InRange(settlements.Count, 1, 2);
            // a settlement lies in a sub-grid (5 x 5) whose centre is at least startToSettlementMin away from the start
            Vector2 SubGridCentre(Vector3 p) => new Vector2(System.MathF.Floor(p.x / 5f) * 5f + 2f, System.MathF.Floor(p.y / 5f) * 5f + 2f);
            // Example: a settlement at (7, 3) lies in the sub-grid centred at (7, 2); subtracting
            // the start (0, -5) gives (7, 7), a squared distance of 98, which is at least 9, the
            // square of startToSettlementMin 3.
            Assert.All(settlements, s => Assert.True((SubGridCentre(s.transform.position) - new Vector2(0f, -5f)).sqrMagnitude >= 9f));
            Assert.Equal(99f, data.RemainingTime);
            Assert.Contains("foraging_start", alerts);

            // One tile up, from the start at (0, -5) to (0, -4).
            mover.OrderMove(0, 1);
            Stage.StepUntil(() => mover.transform.position == new Vector3(0f, -4f, 0f));
            // One more frame passes after arrival before the panel text and the time are checked.
            Frames.Step();
            Assert.Equal("tile_plain", ((Text)tileInfo.Get("txtTileType")).text);
            // 99 minus the plain tile's movement cost of 2.
            Assert.Equal(97f, data.RemainingTime);

            collect.onClick.Invoke();
            // The gathered 3 equals the plain prefab's supply level, and the tile is left with no
            // supplies.
            Assert.Equal(3f, data.GatheredSupplies);
            Assert.Equal(97f - 12.5f, data.RemainingTime);
            Assert.Equal(0f, mover.GetCurrentTile().Supplies);

            mover.OrderMove(0, -1);
            Stage.StepUntil(() => mover.transform.position == new Vector3(0f, -5f, 0f));
            Frames.Step();
            // Stepping back onto the start raises BackToStart once.
            Assert.Equal(1, backToStart);
            // A further move down from the start is expected to be refused with the invalid-move
            // alert.
            mover.OrderMove(0, -1);
            Assert.Contains("foraging_invalid_move", alerts);
        }
    }
}
