namespace Vellezo.Dorvevan.Options
{
    /// <summary>
    /// Gives access to the combat options chosen by the player.
    /// </summary>
    public interface ICombatOptionsWrapper
    {
        float CurrentCombatSpeed { get; }
    }
}
