using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    /// <summary>
    /// Tells whether a point of the map is far enough from the starting point.
    /// </summary>
    public interface IDistanceChecker
    {
        bool IsSettlementDistantFromStart(Vector2 settlement);
        bool IsRichAreaDistantFromStart(Vector2 richArea);
    }
}
