using Vellezo.Dorvevan.Characters.Trackers;

namespace Vellezo.Dorvevan.Lull.Exercise.FailureRecorders
{
    /// <summary>
    /// Records the exercises of the player in his activity tracker, so that overtraining builds up stress.
    /// </summary>
    public class ExerciseFailureRecorder : IExerciseFailureRecorder
    {
        private readonly ActivityTracker activityTracker;
        private readonly ActivityType exerciseType;

        public ExerciseFailureRecorder(ActivityTracker activityTracker, ActivityType exerciseType)
        {
            this.activityTracker = activityTracker;
            this.exerciseType = exerciseType;
        }

        public void RecordExercise(bool failed)
        {
            if (failed)
            {
                activityTracker.FailedExercise(exerciseType);
            }
            activityTracker.MoreExercise(exerciseType);
        }
    }
}
