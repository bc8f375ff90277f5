/*
 * Provides two read-only texts: a display message and a log message.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public interface IMessageWrapper
    {
        string Message { get; }
        string LogMessage { get; }
    }
}
