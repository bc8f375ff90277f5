namespace Vellezo.Dorvevan.Lull.Exercise.Improvers
{
    /// <summary>
    /// Improves the exercised value.
    /// </summary>
    public interface IExerciseImprover
    {
        void Improve();
    }
}
