/*
 * Base for combat message wrappers. Subclass constructors fill message and logMessage, which are
 * read back through Message and LogMessage.
 */
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Messages
{
    public abstract class MessageWrapper : IMessageWrapper
    {
        protected ILocalizer translator;

        protected string message;
        protected string logMessage;

        public MessageWrapper()
        {
            // Base constructors run before derived constructor bodies, so translator is already
            // set when subclasses use it.
            this.translator = TranslationLocator.Translator;
        }

        public string Message
        {
            get
            {
                return message;
            }
        }

        public string LogMessage
        {
            get
            {
                return logMessage;
            }
        }
    }
}
