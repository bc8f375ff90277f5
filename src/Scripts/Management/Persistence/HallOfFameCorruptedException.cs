using System;

namespace Vellezo.Dorvevan.Management.Persistence.Exceptions
{
    /// <summary>
    /// Thrown when the hall of fame file can't be read.
    /// </summary>
    public class HallOfFameCorruptedException : Exception
    {
        /// <summary>
        /// Keep the read failure as innerException so its cause is not lost.
        /// </summary>
        public HallOfFameCorruptedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
