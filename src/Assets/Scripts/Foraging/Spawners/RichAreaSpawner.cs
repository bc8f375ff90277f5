/*
 * Places rich-area tiles and spreads extra supply onto the cells around them. Each rich area gets
 * the maximum supply level in RichAreasMatrix before its tile is built, so TileMaker.MakeTile
 * reads that level, and then the area leaves the unassigned pool. Surrounding cells only receive
 * matrix values and stay unassigned, so tiles made on them later pick up the accumulated supply.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.Spawners
{
	internal class RichAreaSpawner
	{
        private TileMaker richAreaTileMaker;
		private IMap map;

        public RichAreaSpawner(TileMaker richAreaTileMaker, IMap map)
        {
            this.richAreaTileMaker = richAreaTileMaker;
			this.map = map;
        }

        public void SpawnRichAreas(int number)
		{
            for (int i = 0; i < number; i++)
            {
				var richArea = map.GetResourceAssignedPosition(false);

                if (map.RichAreasMatrix.ContainsKey(richArea))
                {
					// A position already in the matrix, from an earlier area's surroundings, is
					// overwritten rather than added to.
					map.RichAreasMatrix[richArea] = map.RichAreaMaxSupplyLevel;
                }
                else
                {
					map.RichAreasMatrix.Add(richArea, map.RichAreaMaxSupplyLevel);
                }

                richAreaTileMaker.MakeTile(richArea);
				map.UnassignedTiles.Remove(richArea);

				foreach (var surrounding in map.RichAreaSurroundingLevels())
				{
                    RichAreaSurroundings(richArea, surrounding);
                }
            }
        }

        private void RichAreaSurroundings(Vector2 richArea, int surroundingLevel)
        {
            var level = GetLevel(richArea, surroundingLevel);

            foreach (var pos in level)
            {
                var resources = map.GetAreaResourceLevel(surroundingLevel);

                if (map.RichAreasMatrix.ContainsKey(pos))
                {
					// Overlapping surroundings add up, so a cell near two rich areas gets both
					// bonuses.
					map.RichAreasMatrix[pos] += resources;
                }
                else
                {
					map.RichAreasMatrix.Add(pos, resources);
                }
            }
        }

        private List<Vector2> GetLevel(Vector2 node, int surroundingLevel)
        {
            var neighbours = new List<Vector2>();

            for (int i = -surroundingLevel; i <= surroundingLevel; i++)
            {
                for (int j = -surroundingLevel; j <= surroundingLevel; j++)
                {
                    var neighbour = new Vector2(node.x + i, node.y + j);

                    // Keeps only cells at least surroundingLevel away within the square. Level 1
                    // keeps all 8 neighbours. Level 2 keeps the 16 cells on the outer edge of the
                    // 5x5 square, because inner ones such as (1,1) are about 1.41 away.
                    if (Vector2.Distance(node, neighbour) < surroundingLevel)
                    {
                        continue;
                    }

                    if (map.UnassignedTiles.Contains(neighbour))
                    {
                        neighbours.Add(neighbour);
                    }
                }
            }

            return neighbours;
        }
    }
}
