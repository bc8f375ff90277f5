using System.Collections;

namespace Vellezo.Dorvevan.Management.LevelLoading
{
    /// <summary>
    /// Runs its operations before and after a scene is loaded.
    /// </summary>
    public interface ILoadOperator
    {
        /// <summary>
        /// OnStart runs before the scene is loaded and OnFinish after it. MarkProgress reports
        /// progress in between.
        /// </summary>
        IEnumerator OnStart();
        void MarkProgress(float percent);
        IEnumerator OnFinish();
    }
}
