namespace Vellezo.Dorvevan.Management
{
    /// <summary>
    /// Keeps track of the game context that is in control, and stops and resumes it around the conversations.
    /// </summary>
    public interface IGameContextOverseer
    {
        void RegisterSecondaryUIController(IGameContextController secondarySceneUIController);
        /// <summary>
        /// There is no argument, so only one secondary UI controller is held at a time.
        /// </summary>
        void UnregisterSecondaryUIController();
        void RegisterForagingController(IGameContextController foragingController);
        void UnregisterForagingController();
        void BackToPreviousContext();
    }
}
