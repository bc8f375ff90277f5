namespace Vellezo.Dorvevan.Management
{
    /// <summary>
    /// A game context that can be stopped and resumed.
    /// </summary>
    public interface IGameContextController
    {
        void StopContext();
        /// <summary>
        /// BackToContext resumes what StopContext stopped, so the two come in pairs.
        /// </summary>
        void BackToContext();
    }
}
