/*
 * Exposes an action's result: its messages and log texts, methods to apply and depict it, and an
 * event raised when depiction finishes.
 */
using System;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome
{
    public interface IActionOutcome
    {
        string Message { get; }
        string LogMessage { get; }
        string OpeningMessage { get; }
        string OpeningLogMessage { get; }

        event EventHandler FullDepictionFinished;

        void Apply();
        void Depict();
    }
}
