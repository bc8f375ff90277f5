namespace Vellezo.Dorvevan.Common.Confirms
{
    /// <summary>
    /// Handles the "stop showing" setting of the confirms.
    /// </summary>
    public interface IConfirmOptionWrapper
    {
        void StopConfirm(string stopOptionName);
        bool IsNullOptionName(string stopOptionName);
    }
}
