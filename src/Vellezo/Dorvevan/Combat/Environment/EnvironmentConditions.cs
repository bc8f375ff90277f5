/*
 * Asset made in the editor that describes a combat location: whether it is enclosed and a slope
 * coefficient, both exposed read-only.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Environment
{
    [CreateAssetMenu(fileName = "EnvironmentConditions", menuName = "Dorvevan/Combat/EnvironmentConditions")]
    public class EnvironmentConditions : ScriptableObject
    {
        [SerializeField] private bool isEnclosed;
        /// <summary>
        /// Range only limits the value entered in the inspector to 0 through 1.
        /// </summary>
        [SerializeField, Range(0f,1f)] private float slopeCoefficient;

        public bool IsEnclosed
        {
            get { return isEnclosed; }
        }
        
        public float SlopeCoefficient
        {
            get { return slopeCoefficient; }
        }
    }
}
