using Vellezo.Dorvevan.Lull.Happenings.ActivityBound;

namespace Vellezo.Dorvevan.Lull
{
    /// <summary>
    /// Moves the lull on after an activity.
    /// </summary>
    public interface IPostActivityProcessor
    {
        void Process();

        /// <summary>
        /// Moves the lull on, possibly launching the narration that the activity brought about.
        /// </summary>
        void Process(IActivityBoundPotentialNarration potentialNarration);
    }
}
