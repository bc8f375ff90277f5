/*
 * Stop-option handler that treats every name as absent: it never reports a confirm as stopped and
 * ignores stop and enable requests.
 */
namespace Vellezo.Dorvevan.Common.Confirms
{
    internal class NullConfirmOptionWrapper : IConfirmOptionWrapper
    {
        public void EnableConfirm(string stopOptionName)
        {
        }

        public bool IsConfirmStopped(string stopOptionName)
        {
            return false;
        }

        public bool IsNullOptionName(string stopOptionName)
        {
            return true;
        }

        public void StopConfirm(string stopOptionName)
        {
        }
    }
}
