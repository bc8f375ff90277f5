using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
	using System.Collections.Generic;

	public class SquareDistanceChecker : IDistanceChecker
	{
		private ForagingMapDistanceSet distances;
		private Vector2 startingPoint;
        private float sqrStartToSettlementMin;
		private float sqrStartToRichAreaDistance;

		public SquareDistanceChecker(ForagingMapDistanceSet distances, Vector2 startingPoint)
		{
			this.distances = distances;
			this.startingPoint = startingPoint;

			InitSquares();
		}

        public bool IsSettlementDistantFromStart(Vector2 settlement)
        {
#if UNITY_EDITOR
			Debug.LogFormat("Settlement distance {0}, min: {1}", (settlement - startingPoint).sqrMagnitude, sqrStartToSettlementMin);
#endif
			return IsSqrDistance(settlement, startingPoint, sqrStartToSettlementMin);
        }

		public bool IsRichAreaDistantFromStart(Vector2 richArea)
		{
            return IsSqrDistance(richArea, startingPoint, sqrStartToRichAreaDistance);
		}

        private void InitSquares()
        {
            sqrStartToSettlementMin = Mathf.Pow(distances.StartToSettlementMin, 2);
			sqrStartToRichAreaDistance = Mathf.Pow(distances.StartToRichAreaDistance, 2);
        }

		private bool IsSqrDistance(IEnumerable<Vector2> pointsA, Vector2 pointB, float sqrDistance)
		{
			foreach (var pointA in pointsA)
            {
                if (!IsSqrDistance(pointA, pointB, sqrDistance))
                {
                    return false;
                }
            }

            return true;
        }

		private bool IsSqrDistance(Vector2 pointA, Vector2 pointB, float sqrDistance)
		{
            return (pointA - pointB).sqrMagnitude >= sqrDistance;
        }
    }
}
