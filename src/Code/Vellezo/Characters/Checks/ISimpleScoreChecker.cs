namespace Vellezo.Dorvevan.Characters.Checks
{
    /// <summary>
    /// Checks a character's value against a fixed difficulty.
    /// </summary>
    public interface ISimpleScoreChecker
    {
    }
}
