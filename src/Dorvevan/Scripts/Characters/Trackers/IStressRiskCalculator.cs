/*
 * Contract for stress rules between activities: stress from consecutive activity types, added
 * failure stress, risk and tolerance checks, mood loss and initial stress.
 */
namespace Vellezo.Dorvevan.Characters.Trackers {
    public interface IStressRiskCalculator {
        bool RiskStress(int currentStress);
        int CalculateStress(int previousStress, ActivityType previousExercise, ActivityType currentExercise);
        int AddFailedExerciseStress(int previousStress);
        bool IsExerciseRepetitionTolerated(int exercisesDone);
        bool IsTooManyFailures(int failures);
        int MoodLoss(int stress);
        int GetInitStress();
    }
}
