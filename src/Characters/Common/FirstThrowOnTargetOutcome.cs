namespace Vellezo.Dorvevan.Characters.Common
{
    /// <summary>
    /// What a first javelin throw on target does to the defender.
    /// </summary>
    public enum FirstThrowOnTargetOutcome
    {
        Nothing,
        ShieldBroken,
        Wounded,
        Killed
    }
}
