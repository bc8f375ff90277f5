namespace Vellezo.Dorvevan.Lull.Happenings
{
    /// <summary>
    /// Starts a happening.
    /// </summary>
    public interface IHappeningLauncher
    {
        /// <summary>
        /// Starts the happening.
        /// </summary>
        void Launch();
    }
}
