namespace Vellezo.Dorvevan.Lull.Exercise.Executors
{
    /// <summary>
    /// Reads how much the training is focused on the trained skill.
    /// </summary>
    public interface ITrainingFocusReader
    {
        float GetFocusCoefficient();
    }
}
