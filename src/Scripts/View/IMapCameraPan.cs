using System;

namespace Vellezo.Dorvevan.Foraging.View
{
    /// <summary>
    /// Lets the player move the camera over the map, telling when the panning starts and stops.
    /// </summary>
    public interface IMapCameraPan
    {
        event EventHandler StartPanning;
        event EventHandler StopPanning;
    }
}
