namespace Vellezo.Dorvevan.Common.Commands
{
    /// <summary>
    /// An action that can be executed on request, e.g. by a hotkey.
    /// </summary>
    public interface ICommand
    {
        void Execute();
    }
}
