namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    /// <summary>
    /// Why the game came to its end.
    /// </summary>
    public enum SavedGameOverReason
    {
        Killed,
        Won,
        Retired,
        WonDemo
    }
}
