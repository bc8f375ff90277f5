namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Enforcer of the help mode of an interface.
    /// </summary>
    public interface IHelpModeEnforcer
    {
        void LaunchHelp();

        void ShudDownHelp();
    }
}
