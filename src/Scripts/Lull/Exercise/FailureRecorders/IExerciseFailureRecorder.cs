namespace Vellezo.Dorvevan.Lull.Exercise.FailureRecorders
{
    /// <summary>
    /// Records a completed exercise and whether it failed.
    /// </summary>
    public interface IExerciseFailureRecorder
    {
        void RecordExercise(bool failed);
    }
}
