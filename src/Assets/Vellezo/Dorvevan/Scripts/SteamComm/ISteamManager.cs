namespace Vellezo.Dorvevan.SteamComm 
{
    /// <summary>
    /// The connection to Steam.
    /// </summary>
    public interface ISteamManager
    {
        bool Initialized { get; }
    }
}
