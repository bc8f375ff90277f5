/*
 * Instantiates tile prefabs into the map's tile container at a grid position, picking a random
 * sprite from the tile type and optionally attaching the opportunity set by SetOpportunity.
 * MakeTile also copies a supply level from the map's RichAreasMatrix when the position has one.
 * MakeFixedSupplyTile keeps the prefab's own level.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
	using Opportunities;
	using Rng;

    public class TileMaker
    {
        private Tile tileModel;
        private IMap map;
        private Opportunity opportunity;
        private int opportunityRarity;

        public TileMaker(Tile tileModel, IMap map)
        {
            this.tileModel = tileModel;
            this.map = map;
        }

        public void SetOpportunity(Opportunity opportunity, int rarity)
		{
            this.opportunity = opportunity;
            this.opportunityRarity = rarity;
		}

        public void MakeTile(Vector2 node)
        {
            var tile = CreateTile(node);

            if (map.RichAreasMatrix.ContainsKey(node))
            {
                tile.SupplyLevel = map.RichAreasMatrix[node];
            }
        }

        public void MakeFixedSupplyTile(Vector2 node)
		{
            CreateTile(node);
        }

        private Tile CreateTile(Vector2 node)
        {
            var tile = Object.Instantiate(tileModel, map.TileContainerTransform, false);
            tile.transform.position = new Vector3(node.x, node.y);

            var sprites = tile.GetComponent<SpriteRenderer>();

            // Tile types need at least one sprite; when there are several, one is rolled from
            // index 0 to Length - 1.
            if (tile.Sprite.Length > 1)
            {
                sprites.sprite = tile.Sprite[RandomLocator.RandomGenerator.RollInterval(0, tile.Sprite.Length - 1)];
            }
            else
            {
                sprites.sprite = tile.Sprite[0];
            }

            // Rarity stays 0 until SetOpportunity is called, so tiles made before then never get
            // an opportunity.
            if (opportunityRarity > 0 && RandomLocator.RandomGenerator.RollOneToN(opportunityRarity))
            {
                tile.Opportunity = opportunity;
            }

            return tile;
        }
    }
}
