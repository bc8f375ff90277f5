namespace Vellezo.Dorvevan.Lull.Exercise.Executors
{
    /// <summary>
    /// Gives the training chance coefficient due to the player's enhancements.
    /// </summary>
    public interface ITrainingEnhancer
    {
        float EnhancementCoefficient();
    }
}
