namespace Vellezo.Dorvevan.Rng
{
    public interface IRandom
    {
        /// <summary>
        /// Returns true with probability p (0..1).
        /// </summary>
        bool Roll(float p);

        /// <summary>
        /// Returns an integer between min and max, both included.
        /// </summary>
        int RollInterval(int min, int max);

        /// <summary>
        /// Returns a float between min and max.
        /// </summary>
        float RollInterval(float min, float max);

        /// <summary>
        /// Returns true with a chance of one in n.
        /// </summary>
        bool RollOneToN(int n);
    }
}
