namespace Vellezo.Dorvevan.Common.Input
{
    /// <summary>
    /// One or more keys, read as one, with the name shown to the player.
    /// </summary>
    public interface IKeyCodeContainer
    {
        string GetKeyName();
        bool IsKeyDown();
        bool IsKeyUp();
    }
}
