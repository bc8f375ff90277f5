namespace Vellezo.Dorvevan.Common.Confirms
{
    /// <summary>
    /// Handles the "stop showing" setting of the confirms.
    /// </summary>
    public interface IConfirmOptionWrapper
    {
        bool IsConfirmStopped(string stopOptionName);
        void StopConfirm(string stopOptionName);
        void EnableConfirm(string stopOptionName);
        bool IsNullOptionName(string stopOptionName);
    }
}
