/*
 * Pairs an executor that decides success, an improver that applies the gain and a message maker
 * that describes it, for one value an exercise may raise.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Lull.Exercise.Executors;
using Vellezo.Dorvevan.Lull.Exercise.Improvers;
using Vellezo.Dorvevan.Lull.Exercise.MessageMakers;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Lull.Exercise.Handlers
{
    /// <summary>
    /// One value that an exercise may improve.
    /// </summary>
    public class PotentialBenefit
    {
        private readonly IExerciseExecutor executor;
        private readonly IExerciseImprover improver;
        private readonly IImprovementMessageMaker messageMaker;

        public PotentialBenefit(IExerciseExecutor executor, IExerciseImprover improver, IImprovementMessageMaker messageMaker)
        {
            this.executor = executor;
            this.improver = improver;
            this.messageMaker = messageMaker;
        }

        /// <summary>
        /// Takes no random generator, and MultiExerciseHandler reads it before each Attempt to
        /// average the chances.
        /// </summary>
        public float SuccessChance()
        {
            return executor.SuccessChance();
        }

        /// <summary>
        /// Attempts the improvement, and applies it when it succeeds.
        /// </summary>
        /// <returns>Whether the value has improved.</returns>
        public bool Attempt(IRandom random)
        {
            // The improver runs only after the executor succeeds, so a failed roll changes
            // nothing. The message is not made here: the caller asks for it separately.
            if (!executor.Execute(random))
            {
                return false;
            }

            improver.Improve();
            return true;
        }

        public string ImprovementMessage(ILocalizer translator)
        {
            return messageMaker.MakeMessage(translator);
        }
    }
}
