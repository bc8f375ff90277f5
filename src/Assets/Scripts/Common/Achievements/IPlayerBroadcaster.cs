namespace Vellezo.Dorvevan.Common.Achievements
{
    /// <summary>
    /// The player's events, broadcast for the achievements
    /// </summary>
    public interface IPlayerBroadcaster
    {
    }
}
