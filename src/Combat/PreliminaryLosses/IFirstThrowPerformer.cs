/*
 * Contract for performing the pre-combat throw and reporting a kill, a forced fallback and
 * completion through events.
 */
using System;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Events;

namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    public interface IFirstThrowPerformer
    {
        event EventHandler FirstThrowIsFinished;
        event EventHandler<DefeatByPlayerEventArgs> FirstThrowKill;
        event EventHandler FirstThrowForcedFallback;

        void PerformFirstThrow(IPlayer player);
    }
}
