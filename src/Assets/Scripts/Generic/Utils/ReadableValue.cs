using UnityEngine;

namespace Vellezo.Dorvevan.Utils
{
    /// <summary>
    /// Writes the game values as the player reads them.
    /// </summary>
    public static class ReadableValue
    {
        /// <summary>
        /// A decimal value, with two decimals at most.
        /// </summary>
        public static string ReadableGenericVal(float value)
        {
            return value.ToString("0.##");
        }

        /// <summary>
        /// A value rounded to the nearest integer.
        /// </summary>
        public static string ReadableGenericValInteger(float value)
        {
            return Mathf.RoundToInt(value).ToString();
        }

        /// <summary>
        /// A 0..1 fraction as a percentage (0.25 -> 25%).
        /// </summary>
        public static string ReadablePercentage(float value)
        {
            return ReadableUnitTo100(value) + "%";
        }

        /// <summary>
        /// A 0..1 fraction on a 0..100 scale.
        /// </summary>
        public static string ReadableUnitTo100(float value)
        {
            return Mathf.RoundToInt(value * 100).ToString();
        }

        /// <summary>
        /// The stance (0..1) on its 0..100 scale; with withSign a variation shows its + or - sign.
        /// </summary>
        public static string ReadableStance(float stance, bool withSign = false)
        {
            string readable = ReadableUnitTo100(stance);
            if (withSign && stance > 0)
            {
                return "+" + readable;
            }
            return readable;
        }

        public static string ValuesInterval(string min, string max)
        {
            return min + "-" + max;
        }
    }
}
