namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    /// <summary>
    /// A combat action ready to be performed.
    /// </summary>
    public interface IActionCommand
    {
        /// <summary>
        /// The command takes no arguments, so it must already hold everything it needs.
        /// </summary>
        void Execute();
    }
}
