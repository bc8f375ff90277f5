namespace Vellezo.Dorvevan.Characters.Checks
{
    /// <summary>
    /// Checks a character's value against a range of difficulties.
    /// </summary>
    public interface IComplexScoreChecker
    {
    }
}
