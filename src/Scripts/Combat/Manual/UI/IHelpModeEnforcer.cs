/*
 * Switches a help mode on, and later shuts it down again.
 */
namespace Vellezo.Dorvevan.Manual.Tooltips
{
    public interface IHelpModeEnforcer
    {
        void LaunchHelp();

        void ShudDownHelp();
    }
}
