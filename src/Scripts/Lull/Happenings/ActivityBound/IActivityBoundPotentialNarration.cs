namespace Vellezo.Dorvevan.Lull.Happenings.ActivityBound
{
    /// <summary>
    /// A narration that an activity may bring about once it is done.
    /// </summary>
    public interface IActivityBoundPotentialNarration
    {
        /// <summary>
        /// Whether the narration takes place this time.
        /// </summary>
        bool CanLaunch();

        void Launch();
    }
}
