/*
 * Limits a grid's per-line count to the number of elements shown, with the inspector value as the
 * upper bound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI
{
    [RequireComponent(typeof(GridLayoutGroup))]
    public class GridChoiceContainer : MonoBehaviour
    {
        private GridLayoutGroup grid;
        private int defaultGridConstraintSize;

        public void Resize(int elementsCount)
        {
            // For example, with a default of 3: 2 elements give 2, and 5 elements stay at 3.
            grid.constraintCount = Mathf.Min(elementsCount, defaultGridConstraintSize);
        }

        private void Awake()
        {
            grid = GetComponent<GridLayoutGroup>();
            // Read once in Awake, so later Resize calls always cap against the inspector value,
            // not against a previous resize.
            defaultGridConstraintSize = grid.constraintCount;
        }
    }
}
