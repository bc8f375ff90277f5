using System;

namespace Vellezo.Dorvevan.Foraging.CustomEventArgs
{
    /// <summary>
    /// Carries the tile just moved onto; CurrentTileProcessor processes it on MovedToTile.
    /// </summary>
    public class ForageMovementEventArgs : EventArgs
    {
        public Tile CurrentTile { get; private set; }

        public ForageMovementEventArgs(Tile currentTile)
        {
            CurrentTile = currentTile;
        }
    }
}
