using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Lull.Exercise.Executors
{
    /// <summary>
    /// Decides whether an exercise improves its value.
    /// </summary>
    public interface IExerciseExecutor
    {
        float SuccessChance();

        bool Execute(IRandom random);
    }
}
