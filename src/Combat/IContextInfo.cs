namespace Vellezo.Dorvevan.Combat
{
    /// <summary>
    /// Information on the current combat that the actions need to know if they are available.
    /// </summary>
    public interface IContextInfo
    {
        CombatType CombatType { get; }

        /// <summary>
        /// Whether the fighters can throw their javelins.
        /// </summary>
        bool CanThrow { get; }
    }
}
