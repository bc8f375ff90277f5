using System.Collections.Generic;

namespace Vellezo.Dorvevan.Common.MessagesLogging
{
    /// <summary>
    /// Holds the messages shown by a log display.
    /// </summary>
    public interface ILogMessagesContainer
    {
        IEnumerable<string> Messages { get; }
    }
}
