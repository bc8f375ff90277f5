namespace Vellezo.Dorvevan.Management.CombatLoading
{
    /// <summary>
    /// Loads a combat of a campaign and launches it.
    /// </summary>
    public interface ICombatLoader
    {
        /// <summary>
        /// Loading is expected to launch the combat as well, so callers make no second call to
        /// start it.
        /// </summary>
        void LoadCombat(string campaign, string combatName);
    }
}
