namespace Vellezo.Dorvevan.Lull.Exercise
{
    /// <summary>
    /// A lull facility where the player can exercise (workout or training).
    /// </summary>
    public interface IExerciser
    {
        void Exercise();
    }
}
