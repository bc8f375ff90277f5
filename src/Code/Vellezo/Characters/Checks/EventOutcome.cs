namespace Vellezo.Dorvevan.Characters.Checks
{
    /// <summary>
    /// Outcome of a three way check.
    /// </summary>
    public enum EventOutcome
    {
        Bad = -1,
        Neutral = 0,
        Good = 1
    }
}
