// Stand-in for the Unity engine: UnityEngine.Random (only what the game calls), drawing from System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        // Float range: max inclusive.
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)(generator.NextDouble() * (maxInclusive - minInclusive));

        // Int range: max exclusive (min when they are equal).
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
    }
}
