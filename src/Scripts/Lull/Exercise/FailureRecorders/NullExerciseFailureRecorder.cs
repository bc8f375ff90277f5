namespace Vellezo.Dorvevan.Lull.Exercise.FailureRecorders
{
    /// <summary>
    /// Records nothing: for improvements that are not an exercise of the lull.
    /// </summary>
    public class NullExerciseFailureRecorder : IExerciseFailureRecorder
    {
        public void RecordExercise(bool failed)
        {
        }
    }
}
