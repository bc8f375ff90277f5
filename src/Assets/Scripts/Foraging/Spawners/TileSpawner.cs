/*
 * Grows patches of one tile kind by a randomized flood fill. Each starting point is a random
 * unassigned tile, and nodes are then taken from the selectedNodes queue. Each unassigned
 * neighbour of a node is rolled once against spawningChance to join the queue, and every processed
 * node becomes a tile and leaves the unassigned pool. With chance 0 a patch is just its starting
 * tile; with chance 1 it fills the whole connected unassigned region.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.Spawners
{
    using Rng;

    public class TileSpawner
    {
        private float spawningChance;
        private TileMaker tileMaker;
        private IMap map;
        private List<Vector2> selectedNodes;
        private HashSet<Vector2> evaluatedNodes;

        public TileSpawner(float spawningChance, IMap map, TileMaker tileMaker)
        {
            this.spawningChance = spawningChance;
            this.tileMaker = tileMaker;
            this.map = map;

            evaluatedNodes = new HashSet<Vector2>();
            selectedNodes = new List<Vector2>();
        }

        public void SpawnTiles(int numOfStartingPoints)
        {
            for (int i = 0; i < numOfStartingPoints; i++)
            {
                // Clearing this for each starting point lets neighbours rejected by an earlier
                // patch be rolled again by the next one.
                evaluatedNodes.Clear();

                var startingPoint = map.GetRandomUnassignedTile();
                selectedNodes.Add(startingPoint);

                while (selectedNodes.Count > 0)
                {
                    SpawnNode(selectedNodes.First());
                }
            }
        }

        private void SpawnNode(Vector2 node)
        {
            evaluatedNodes.Add(node);
            List<Vector2> neighbours = GetAllowedNeighbours(node);

            foreach (var neighbour in neighbours)
            {
                if (RandomLocator.RandomGenerator.Roll(spawningChance))
                {
                    selectedNodes.Add(neighbour);
                }
            }

            tileMaker.MakeTile(node);
            map.UnassignedTiles.Remove(node);
            selectedNodes.Remove(node);
        }

        private List<Vector2> GetAllowedNeighbours(Vector2 node)
        {
            var neighbours = new List<Vector2>();

            for (int i = -1; i <= 1; i++)
            {
                for (int j = -1; j <= 1; j++)
                {
                    if (i == 0 && j == 0)
                    {
                        continue;
                    }

                    var neighbour = new Vector2(node.x + i, node.y + j);

                    if (map.UnassignedTiles.Contains(neighbour) && !evaluatedNodes.Contains(neighbour))
                    {
                        // Marking the neighbour as evaluated here, before its roll, means each
                        // cell is rolled at most once per patch and can never be queued twice.
                        evaluatedNodes.Add(neighbour);
                        neighbours.Add(neighbour);
                    }
                }
            }

            return neighbours;
        }
    }
}
