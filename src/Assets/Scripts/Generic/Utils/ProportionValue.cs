/*
 * Picks one item from a weighted list, where each item's chance is its weight divided by the sum
 * of all weights, using the given random source.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Utils
{
    public static class ProportionValue
    {
        public static ProportionValue<T> Create<T>(float proportion, T value)
        {
            return new ProportionValue<T>(proportion, value);
        }

        /// <summary>
        /// Chooses one of the values with a chance proportional to its weight; null if there is no weight.
        /// </summary>
        public static ProportionValue<T> ChooseByRandom<T>(IEnumerable<ProportionValue<T>> values, IRandom random)
        {
            float total = 0f;
            foreach (var pv in values)
            {
                total += pv.Proportion;
            }
            if (total <= 0f)
            {
                return null;
            }

            // Draws a point in [0, total) and subtracts weights in order until the point falls
            // inside one. With weights 1 and 3 and a roll of 2.5, it goes 1.5 and then -1.5, so
            // the second item is picked. The values are read twice, so they must come back in the
            // same order both times. If the roll never drops below zero, the last item is
            // returned.
            float roll = random.RollInterval(0f, total);
            ProportionValue<T> chosen = null;
            foreach (var pv in values)
            {
                chosen = pv;
                roll -= pv.Proportion;
                if (roll < 0f)
                {
                    break;
                }
            }
            return chosen;
        }
    }
}
