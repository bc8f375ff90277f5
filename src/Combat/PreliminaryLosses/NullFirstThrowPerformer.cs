using System;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Events;

namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    /// <summary>
    /// Used when the combat has no first throw: the combat begins at once
    /// </summary>
    public class NullFirstThrowPerformer : IFirstThrowPerformer
    {
        public event EventHandler FirstThrowIsFinished;
        public event EventHandler<DefeatByPlayerEventArgs> FirstThrowKill;
        public event EventHandler FirstThrowForcedFallback;

        public void PerformFirstThrow(IPlayer player)
        {
            FirstThrowIsFinished?.Invoke(this, null);
        }
    }
}
