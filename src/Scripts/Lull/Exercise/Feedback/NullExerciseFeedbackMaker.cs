/*
 * Returns an empty string for any chance, which MultiExerciseHandler still appends as its
 * outcome's last line.
 */
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Lull.Exercise.Feedback
{
    public class NullExerciseFeedbackMaker : IExerciseFeedbackMaker
    {
        public string MakeFeedback(float chance, ILocalizer translator)
        {
            return string.Empty;
        }
    }
}
