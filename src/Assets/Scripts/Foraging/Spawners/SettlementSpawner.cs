/*
 * Places the given number of settlement tiles. Each goes at a position the map picks via
 * GetResourceAssignedPosition(true) and is built with MakeFixedSupplyTile, so rich-area supply is
 * not applied. Each is then removed from the unassigned pool so later spawners skip it.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.Spawners
{
    public class SettlementSpawner
    {
        private TileMaker settlementTileMaker;
        private IMap map;
        private IDistanceChecker distanceChecker;

        public SettlementSpawner(TileMaker settlementTileMaker, IMap map)
        {
            this.settlementTileMaker = settlementTileMaker;
            this.map = map;
        }

        public void SpawnTiles(int settlements)
        {
            for (int i = 0; i < settlements; i++)
            {
                var settlementPos = map.GetResourceAssignedPosition(true);

                settlementTileMaker.MakeFixedSupplyTile(settlementPos);
                map.UnassignedTiles.Remove(settlementPos);
            }
        }
    }
}
