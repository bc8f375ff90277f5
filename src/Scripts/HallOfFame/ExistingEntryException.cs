using System;

namespace Vellezo.Dorvevan.HallOfFame.Exceptions
{
    /// <summary>
    /// Thrown when an entry that is already in the hall of fame is added again.
    /// </summary>
    public class ExistingEntryException : Exception
    {
        public ExistingEntryException(string message) : base(message)
        {
        }
    }
}
