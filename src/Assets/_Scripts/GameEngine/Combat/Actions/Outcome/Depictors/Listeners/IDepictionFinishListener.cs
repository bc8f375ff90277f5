/*
 * Exposes only a DepictionFinished event with plain EventArgs.
 */
using System;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners
{
    public interface IDepictionFinishListener
    {
        event EventHandler DepictionFinished;
    }
}
