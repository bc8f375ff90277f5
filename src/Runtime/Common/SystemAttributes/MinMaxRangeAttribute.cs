/*
 * Attribute that holds a minimum and a maximum float, set only through its constructor.
 */
using System;

namespace Vellezo.Dorvevan.Common.SystemAttributes
{
    public class MinMaxRangeAttribute : Attribute
    {
        public MinMaxRangeAttribute(float min, float max)
        {
            Min = min;
            Max = max;
        }
        public float Min { get; private set; }
        public float Max { get; private set; }
    }
}
