/*
 * Wraps a single potential benefit in a MultiExerciseHandler and forwards every run to it, so
 * single and multi exercises share one outcome format.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Lull.Exercise.Executors;
using Vellezo.Dorvevan.Lull.Exercise.FailureRecorders;
using Vellezo.Dorvevan.Lull.Exercise.Feedback;
using Vellezo.Dorvevan.Lull.Exercise.Improvers;
using Vellezo.Dorvevan.Lull.Exercise.MessageMakers;

namespace Vellezo.Dorvevan.Lull.Exercise.Handlers
{
    /// <summary>
    /// Runs an exercise that improves a single value.
    /// </summary>
    public class SingleExerciseHandler : IExerciseHandler
    {
        private readonly IExerciseHandler handler;

        public SingleExerciseHandler(IExerciseExecutor executor, IExerciseImprover improver, IImprovementMessageMaker messageMaker,
            IExerciseFeedbackMaker feedbackMaker, IExerciseFailureRecorder failureRecorder)
        {
            var benefit = new PotentialBenefit(executor, improver, messageMaker);
            // With a one-item list the averaged chance is that benefit's own chance, and the
            // exercise counts as failed exactly when this value does not improve.
            handler = new MultiExerciseHandler(new List<PotentialBenefit> { benefit }, feedbackMaker, failureRecorder);
        }

        public IEnumerable<string> RunExercise(ExerciseTextFeedback messages)
        {
            return handler.RunExercise(messages);
        }
    }
}
