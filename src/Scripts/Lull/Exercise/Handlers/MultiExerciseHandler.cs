/*
 * Runs one exercise over a collection of potential benefits and builds the lines shown to the
 * player. In collection order, each benefit's chance is added up and then the benefit is attempted
 * with the shared random generator, and successes add their improvement message. The averaged
 * chance goes to the feedback maker, and the failure recorder learns whether nothing improved.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Lull.Exercise.FailureRecorders;
using Vellezo.Dorvevan.Lull.Exercise.Feedback;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Lull.Exercise.Handlers
{
    /// <summary>
    /// Runs an exercise that can improve several values at once.
    /// The exercise fails when none of them improves.
    /// </summary>
    public class MultiExerciseHandler : IExerciseHandler
    {
        private readonly ICollection<PotentialBenefit> potentialBenefits;
        private readonly IExerciseFeedbackMaker feedbackMaker;
        private readonly IExerciseFailureRecorder failureRecorder;

        public MultiExerciseHandler(ICollection<PotentialBenefit> potentialBenefits, IExerciseFeedbackMaker feedbackMaker,
            IExerciseFailureRecorder failureRecorder)
        {
            this.potentialBenefits = potentialBenefits;
            this.feedbackMaker = feedbackMaker;
            this.failureRecorder = failureRecorder;
        }

        public IEnumerable<string> RunExercise(ExerciseTextFeedback messages)
        {
            ILocalizer translator = TranslationLocator.Translator;
            IRandom random = RandomLocator.RandomGenerator;

            // The localized exercise message is always the first line, and improvement lines
            // follow in benefit order.
            var outcome = new List<string> { translator.LocalizeKey(messages.ExerciseMessage) };
            var improved = false;
            var chanceSum = 0f;

            foreach (var benefit in potentialBenefits)
            {
                chanceSum += benefit.SuccessChance();
                if (benefit.Attempt(random))
                {
                    improved = true;
                    outcome.Add(benefit.ImprovementMessage(translator));
                }
            }

            if (!improved)
            {
                outcome.Add(translator.LocalizeKey(messages.NoImprovementMessage));
            }

            // Average chance: benefits of 0.5 and 0.3 give 0.8 / 2 = 0.4. An empty collection
            // gives 0f / 0, which is NaN.
            outcome.Add(feedbackMaker.MakeFeedback(chanceSum / potentialBenefits.Count, translator));
            // Called after all attempts, with true only when no benefit improved.
            failureRecorder.RecordExercise(!improved);

            return outcome;
        }
    }
}
