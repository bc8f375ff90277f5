/*
 * Message wrapper whose on-screen text and log text are both always the empty string.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    /// <summary>
    /// Implements the interface directly, so no translator is looked up.
    /// </summary>
    public class NullMessageWrapper : IMessageWrapper
    {
        public string Message
        {
            get
            {
                return string.Empty;
            }
        }

        public string LogMessage
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
