using System.Collections.Generic;

namespace Vellezo.Dorvevan.Lull.Exercise.Handlers
{
    /// <summary>
    /// Runs one exercise and tells its outcome.
    /// </summary>
    public interface IExerciseHandler
    {
        /// <summary>
        /// Runs the exercise, improving what succeeded.
        /// </summary>
        /// <param name="messages">Messages of this kind of exercise.</param>
        /// <returns>The outcome messages for the player.</returns>
        IEnumerable<string> RunExercise(ExerciseTextFeedback messages);
    }
}
