// Stand-in for the Unity engine: UnityEngine.Random (only what the game calls), drawing from System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        public static float value => (float)generator.NextDouble();

        // Float range: max inclusive.
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)(generator.NextDouble() * (maxInclusive - minInclusive));

        // Int range: max exclusive (min when they are equal).
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
    }
}
