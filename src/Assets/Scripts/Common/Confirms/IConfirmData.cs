namespace Vellezo.Dorvevan.Common.Confirms
{
    /// <summary>
    /// The question a confirm asks, and the option name used to stop showing it.
    /// </summary>
    public interface IConfirmData
    {
        string QuestionLocKey { get; }
        string StopShowingOptionName { get; }
    }
}
