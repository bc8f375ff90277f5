/*
 * Builds a grid of foraging tiles around the player's start and raises MapLoaded once it is ready.
 * Awake first fills a set with every integer position of the map. It then cuts the map into square
 * sub-grids, which hand out at most one spread-out position per settlement or resource request.
 * Next the start, settlements, rich areas, forests and hills are generated in that order through
 * TileMaker and the spawners. GeneratePlains runs last and turns every position still in the set
 * into a plain tile.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Foraging.Movement;
using Vellezo.Dorvevan.Foraging.Opportunities;
using Vellezo.Dorvevan.Foraging.Spawners;
using Vellezo.Dorvevan.Rng;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    /// <summary>
    /// Generates the map tiles for foraging.
    /// </summary>
    public class Map : MonoBehaviour, IMap
    {
        [SerializeField]
        private int height;
        [SerializeField]
        private int width;
        /// <summary>
        /// Side length of each square sub-grid, used as the loop step in MakeSubGrids.
        /// </summary>
        [SerializeField]
        [Range(5, 10)]
        [Tooltip("For assigning specific resources, the map will be divided into square subgrids, each one of them equal to this size")]
        private int subGridSize;

        [Space(10)]
        [SerializeField]
        private ForagingMover foragingMover;
        [Space(10)]
        [SerializeField]
        private ForagingMapDistanceSet distanceSettings;

        [Space(10)]
        [SerializeField]
        private Tile startTile;
        [SerializeField]
        private Tile plainTile;
        [SerializeField]
        private Tile forestTile;
        [SerializeField]
        private Tile settlementTile;
        [SerializeField]
        private Tile hillTile;

        [Space(10)]
        [Header("Forests")]
        [SerializeField]
        private int forestStartingPoints;
        [SerializeField]
        [Range(0, 1)]
        private float forestSpawnChance;

        [Space(10)]
        [Header("Hills")]
        [SerializeField]
        private int hillStartingPoints;
        [SerializeField]
        [Range(0, 1)]
        private float hillSpawnChance;

        [Space(10)]
        [Header("Settlements")]
        [SerializeField]
        private int minSettlements;
        [SerializeField]
        private int maxSettlements;
        [SerializeField]
        private SuperiorOpinionSettlementsModifier supOpinionSettlementsModifier;

        [Space(10)]
        [Header("Rich areas")]
        [SerializeField]
        [Tooltip("Min number of rich areas spawned")]
        private int richAreasMin;
        [SerializeField]
        [Tooltip("Max number of rich areas spawned")]
        private int richAreasMax;
        [SerializeField]
        [Tooltip("Rich area center resources level")]
        private int richFullLevel;
        [SerializeField]
        private AreaResourceInterval[] richAreaResourceLevels;

        [Space(10)]
        [Header("Opportunities")]
        [SerializeField]
        private Opportunity fishingOpportunity;
        [SerializeField]
        private int fishingRarity;
        [Space(5)]
        [SerializeField]
        private Opportunity huntingOpportunity;
        [SerializeField]
        private int huntingRarity;
        [Space(5)]
        [SerializeField]
        private Opportunity findingOpportunity;
        [SerializeField]
        private int findingRarity;

        /// <summary>
        /// Integer grid positions still waiting for a tile, filled in Awake and read by
        /// GeneratePlains.
        /// </summary>
        private HashSet<Vector2> unassignedTiles;
        private Dictionary<Vector2, float> richAreasMatrix;
        private IDistanceChecker distanceChecker;
        /// <summary>
        /// Candidate sub-grids; GetResourceAssignedPosition removes each one it uses, so no
        /// sub-grid hands out a second position.
        /// </summary>
        private List<MapSubGrid> subGrids;


        public event EventHandler MapLoaded;

        /// <summary>
        /// Unity runs Awake before Start, so the whole map exists before MapLoaded fires.
        /// </summary>
        private void Awake()
        {
            unassignedTiles = new HashSet<Vector2>();
            richAreasMatrix = new Dictionary<Vector2, float>();
            subGrids = new List<MapSubGrid>();

            // Integer halves: a height of 20 gives 10, so rows run from -10 to 9; an odd height of
            // 21 also gives 10, so the loops below cover only 20 rows.
            int heightOffset = height / 2;
            int widthOffset = width / 2;

            // Moves the mover to the bottom row at y = -heightOffset and keeps its x; the distance
            // checker captures this position, so it must be built afterwards.
            foragingMover.transform.position = new Vector3(foragingMover.transform.position.x, -heightOffset);
            distanceChecker = new SquareDistanceChecker(distanceSettings, foragingMover.transform.position);

            // Starts from the map's bottom-left corner so the sub-grids tile the same area as the
            // loops below.
            MakeSubGrids(-widthOffset, -heightOffset, distanceChecker);

            // generate empty space in the current square of the map
            for (int i = -heightOffset; i < heightOffset; i++)
            {
                for (int j = -widthOffset; j < widthOffset; j++)
                {
                    unassignedTiles.Add(new Vector2(j, i));
                }
            }
            // Order matters: the start and the settlements are placed before the other features,
            // and plains must come last because they take whatever remains unassigned.
            GenerateStart(foragingMover.transform.position);
            GenerateSettlements();
            GenerateRichAreas();

            GenerateForests();
            GenerateHills();
            GeneratePlains();
        }

        private void Start()
        {
            // Passes null as the event arguments.
            MapLoaded?.Invoke(this, null);
        }

        /// <summary>
        /// Height of the map.
        /// </summary>
        public int Height
        {
            get
            {
                return height;
            }
        }
        /// <summary>
        /// Width of the map.
        /// </summary>
        public int Width
        {
            get
            {
                return width;
            }
        }

        public int RichAreaMaxSupplyLevel
        {
            get
            {
                return richFullLevel;
            }
        }

        public HashSet<Vector2> UnassignedTiles
        {
            get
            {
                return unassignedTiles;
            }
        }

        public Dictionary<Vector2, float> RichAreasMatrix
        {
            get
            {
                return richAreasMatrix;
            }
        }

        public Transform TileContainerTransform
        {
            get
            {
                return transform;
            }
        }

        public Vector2 GetRandomUnassignedTile()
        {
            // ElementAt walks the hash set up to the rolled index, so the cost grows with the
            // number of unassigned tiles.
            return unassignedTiles.ElementAt(RandomLocator.RandomGenerator.RollInterval(0, unassignedTiles.Count - 1));
        }

        public int GetAreaResourceLevel(int distanceFromRichAreaCenter)
        {
            // Uses the first interval whose DistanceLevel matches; with no match the level is 0.
            // For example, distance 2 with the interval {2, min 3, max 6} rolls between 3 and 6.
            var level = richAreaResourceLevels.FirstOrDefault((ra) => ra.DistanceLevel == distanceFromRichAreaCenter);

            return level != null ? RandomLocator.RandomGenerator.RollInterval(level.MinResources, level.MaxResources) : 0;
        }

        public IEnumerable<int> RichAreaSurroundingLevels()
        {
            // Yields the configured distance levels in array order.
            return richAreaResourceLevels.Select((ra) => ra.DistanceLevel);
        }

        /// <summary>
        /// Returns a unique position for spawning a resource.
        /// </summary>
        /// <param name="isSettlement">Flag to signal whether the resource is a settlement</param>
        /// <returns>Unique position</returns>
        public Vector2 GetResourceAssignedPosition(bool isSettlement = false)
        {
            IEnumerable<MapSubGrid> possibleSubGrids;

            if (isSettlement)
            {
                // A lazy filter; it is evaluated by Count and ElementAt below, before the chosen
                // sub-grid is removed.
                possibleSubGrids = subGrids.Where((sg) => sg.AllowSettlement);
            }
            else
            {
                possibleSubGrids = subGrids;
            }

            MapSubGrid subGrid = possibleSubGrids.ElementAt(RandomLocator.RandomGenerator.RollInterval(0, possibleSubGrids.Count() - 1));
            // Removing the sub-grid spends it, so later requests spread into other sub-grids.
            subGrids.Remove(subGrid);

            return subGrid.SelectPositionWithin();
        }

        private void GenerateStart(Vector2 playerStart)
        {
            new TileMaker(startTile, this).MakeTile(playerStart);
            // Drops the start position from the unassigned set so GeneratePlains never overwrites
            // it.
            unassignedTiles.Remove(playerStart);
        }

        private void GenerateForests()
        {
            TileMaker tileMaker = new TileMaker(forestTile, this);
            // Forest tiles carry the hunting opportunity at the configured rarity.
            tileMaker.SetOpportunity(huntingOpportunity, huntingRarity);

            TileSpawner spawner = new TileSpawner(forestSpawnChance, this, tileMaker);
            spawner.SpawnTiles(forestStartingPoints);
        }

        private void GenerateHills()
        {
            TileMaker tileMaker = new TileMaker(hillTile, this);
            // Hill tiles carry the finding opportunity.
            tileMaker.SetOpportunity(findingOpportunity, findingRarity);

            TileSpawner spawner = new TileSpawner(hillSpawnChance, this, tileMaker);
            spawner.SpawnTiles(hillStartingPoints);
        }

        private void GenerateSettlements()
        {
            SettlementSpawner spawner = new SettlementSpawner(new TileMaker(settlementTile, this), this);
            Opinions playerOpinions = PlayerLocator.GetPlayer().PlayerOpinions;

            // The settlement range is shifted by the player's opinions before the count is rolled.
            var adjustedMin = supOpinionSettlementsModifier.AdjustMin(minSettlements, playerOpinions);
            var adjustedMax = supOpinionSettlementsModifier.AdjustMax(maxSettlements, playerOpinions);

            spawner.SpawnTiles(RandomLocator.RandomGenerator.RollInterval(adjustedMin, adjustedMax));
        }

        private void GenerateRichAreas()
        {
            // Rich areas are made with the plain tile, so they look like plains.
            RichAreaSpawner spawner = new RichAreaSpawner(new TileMaker(plainTile, this), this);
            spawner.SpawnRichAreas(RandomLocator.RandomGenerator.RollInterval(richAreasMin, richAreasMax));
        }

        private void GeneratePlains()
        {
            TileMaker plainTileMaker = new TileMaker(plainTile, this);
            // Every remaining tile becomes a plain that carries the fishing opportunity.
            plainTileMaker.SetOpportunity(fishingOpportunity, fishingRarity);

            foreach (var tilePosition in unassignedTiles)
            {
                plainTileMaker.MakeTile(tilePosition);
            }
        }

        // subdivide the map grid into smaller grids, so each resource can centralize its generation and some resources have priority placement (ex. red zones that are far away, such as settlements)
        private void MakeSubGrids(int minX, int minY, IDistanceChecker distanceChecker)
        {
            // Steps by subGridSize. With width 20, minX -10 and size 5, x takes -10, -5, 0 and 5.
            // With width 22, minX -11 and size 5, the last sub-grid starts at 9 and ends at 13,
            // past the map's right edge at 10.
            for (int x = minX; x < width + minX; x += subGridSize)
            {
                for (int y = minY; y < height + minY; y += subGridSize)
                {
                    var bottomLeft = new Vector2(x, y);
                    // Corners are inclusive, so a size of 5 spans 5 cells per side.
                    var topRight = new Vector2(x + subGridSize - 1, y + subGridSize - 1);

                    var subGrid = new MapSubGrid(bottomLeft, topRight);

                    Vector2 subGridCenter = subGrid.Center;

                    // The settlement distance is tested first; a sub-grid passing neither test is
                    // never added, so cells near the start receive no resource positions.
                    if (distanceChecker.IsSettlementDistantFromStart(subGridCenter))
                    {
                        subGrid.AllowSettlement = true;
                        subGrids.Add(subGrid);
                    }
                    else if (distanceChecker.IsRichAreaDistantFromStart(subGridCenter))
                    {
                        subGrids.Add(subGrid);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rectangle with inclusive corners, plus a flag saying whether a settlement may be placed in
    /// it.
    /// </summary>
    class MapSubGrid
    {
        private Vector2 bottomLeft;
        private Vector2 topRight;
        private bool allowSettlement;

        public MapSubGrid(Vector2 bottomLeft, Vector2 topRight, bool allowSettlement = false)
        {
            BottomLeft = bottomLeft;
            TopRight = topRight;
            AllowSettlement = allowSettlement;
        }

        public Vector2 BottomLeft
        {
            get
            {
                return bottomLeft;
            }
            private set
            {
                bottomLeft = value;
            }
        }

        public Vector2 TopRight
        {
            get
            {
                return topRight;
            }
            private set
            {
                topRight = value;
            }
        }

        public Vector2 Center
        {
            get
            {
                // Midpoint of the corners: (-10,-10) and (-6,-6) give (-8,-8); with an even size
                // such as (-10,-10) and (-5,-5) the result is (-7.5,-7.5).
                return (topRight + bottomLeft) / 2;
            }
        }

        public bool AllowSettlement
        {
            get
            {
                return allowSettlement;
            }
            set
            {
                allowSettlement = value;
            }
        }

        /// <summary>
        /// Each bound is pulled in by one cell. Provided RollInterval returns a value within its
        /// bounds, the chosen cell is never on the sub-grid's outer ring; for size 5 it falls in
        /// the inner 3 by 3 block.
        /// </summary>
        public Vector2 SelectPositionWithin()
        {
            IRandom random = RandomLocator.RandomGenerator;
            int x = random.RollInterval(Mathf.RoundToInt(bottomLeft.x + 1), Mathf.RoundToInt(topRight.x - 1));
            int y = random.RollInterval(Mathf.RoundToInt(bottomLeft.y + 1), Mathf.RoundToInt(topRight.y - 1));

            return new Vector2(x, y);
        }
    }
}
