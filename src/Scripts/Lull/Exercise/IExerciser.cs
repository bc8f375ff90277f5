namespace Vellezo.Dorvevan.Lull.Exercise
{
    /// <summary>
    /// A lull facility where the player can exercise (workout or training).
    /// </summary>
    public interface IExerciser
    {
        /// <summary>
        /// Completes one exercise session.
        /// </summary>
        void Exercise();
    }
}
