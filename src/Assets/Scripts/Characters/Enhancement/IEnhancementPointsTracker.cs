using System;

namespace Vellezo.Dorvevan.Characters
{
    /// <summary>
    /// Keeps the count of the enhancement points spent out of the available ones.
    /// </summary>
    public interface IEnhancementPointsTracker
    {
        event EventHandler Changed;

        int Spent { get; set; }

        int Remaining { get; }
    }
}
