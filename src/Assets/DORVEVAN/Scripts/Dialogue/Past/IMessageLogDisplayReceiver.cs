using Vellezo.Dorvevan.Common.UI;

namespace Vellezo.Dorvevan.Dialogue.Past
{
    /// <summary>
    /// Is told when a message log display has been opened.
    /// </summary>
    public interface IMessageLogDisplayReceiver
    {
        void MessageLogDisplayed(MessagesLogDisplay logDisplay);
    }
}
