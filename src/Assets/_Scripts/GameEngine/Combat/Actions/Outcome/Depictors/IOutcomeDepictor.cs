/*
 * Depict starts a depiction, and DepictionComplete is the event that announces its end.
 */
using System;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public interface IOutcomeDepictor
    {
        event EventHandler DepictionComplete;

        void Depict();
    }
}
