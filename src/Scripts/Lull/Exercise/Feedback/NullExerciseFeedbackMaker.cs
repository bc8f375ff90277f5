using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Lull.Exercise.Feedback
{
    /// <summary>
    /// Gives no feedback on the exercise chance.
    /// </summary>
    public class NullExerciseFeedbackMaker : IExerciseFeedbackMaker
    {
        public string MakeFeedback(float chance, ILocalizer translator)
        {
            return string.Empty;
        }
    }
}
