/*
 * Declares one parameterless Improve action for an exercise improvement.
 */
namespace Vellezo.Dorvevan.Lull.Exercise.Improvers
{
    public interface IExerciseImprover
    {
        void Improve();
    }
}
