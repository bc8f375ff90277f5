using System;

namespace Vellezo.Dorvevan.Common
{
    /// <summary>
    /// Handles the game's log; tells when the game is about to quit because of an error.
    /// </summary>
    public static class LogHandler
    {
        public static event EventHandler BeforeQuittingOnError;
    }
}
