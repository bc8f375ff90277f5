using System.Collections.Generic;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Utils
{
    public static class RandomPicker
    {
        /// <summary>
        /// Returns one of the elements, each with the same chance; the default value if there are none.
        /// </summary>
        public static T PickOne<T>(IList<T> elements, IRandom random)
        {
            if (elements.Count == 0)
            {
                return default(T);
            }
            return elements[random.RollInterval(0, elements.Count - 1)];
        }
    }
}
