using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Lull.Exercise.Feedback
{
    /// <summary>
    /// Turns the chance of an exercise into a message for the player.
    /// </summary>
    public interface IExerciseFeedbackMaker
    {
        string MakeFeedback(float chance, ILocalizer translator);
    }
}
