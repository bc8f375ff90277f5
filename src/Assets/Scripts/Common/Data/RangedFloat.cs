/*
 * Serializable pair of minimum and maximum floats, set in the inspector and read-only from code. A
 * default instance has both bounds at 0.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Data
{
    [Serializable]
    public struct RangedFloat
    { // Range indicating minimum and maximum value for a field
        [SerializeField]
        private float minValue;
        [SerializeField]
        private float maxValue;

        public float MinValue
        {
            get
            {
                return this.minValue;
            }
        }

        public float MaxValue
        {
            get
            {
                return this.maxValue;
            }
        }
    }
}
