using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    /// <summary>
    /// The foraging map, as the tile makers and spawners see it while it is generated.
    /// </summary>
    public interface IMap
    {
        int RichAreaMaxSupplyLevel { get; }
        HashSet<Vector2> UnassignedTiles { get; }
        Dictionary<Vector2, float> RichAreasMatrix { get; }
        Transform TileContainerTransform { get; }
        Vector2 GetRandomUnassignedTile();
        int GetAreaResourceLevel(int distanceFromRichAreaCenter);
        IEnumerable<int> RichAreaSurroundingLevels();
        Vector2 GetResourceAssignedPosition(bool isSettlement = false);
    }
}
