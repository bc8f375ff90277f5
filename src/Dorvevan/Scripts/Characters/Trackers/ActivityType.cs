namespace Vellezo.Dorvevan.Characters.Trackers {
    /// <summary>
    /// Kind of activity done by the Character in a lull turn
    /// </summary>
    public enum ActivityType {
        NonExercise,
        JavelinTraining,
        MeleeTraining,
        Workout,
        ExtraDuty
    }
}
