using System;

namespace Vellezo.Dorvevan.Foraging.CustomEventArgs
{
    /// <summary>
    /// Carries the fraction of the current tile's supplies to collect, e.g. 0.5 for half.
    /// </summary>
    public class CollectRequestEventArgs : EventArgs
    {
        public float Percentage { get; private set; }

        public CollectRequestEventArgs(float percentage)
        {
            Percentage = percentage;
        }
    }
}
