namespace Vellezo.Dorvevan.Characters.Stats {
    public interface IStatsDataInitializer {
        int Mood { get; }
        int Virtue { get; }
    }
}
