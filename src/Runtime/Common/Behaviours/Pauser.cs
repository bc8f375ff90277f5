/*
 * Uses a count shared by all Pauser instances to keep time stopped while any of them is enabled.
 * The first one enabled stores the current time scale and sets it to zero, and the last one
 * disabled restores it.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common
{
    /// <summary>
    /// Pauses the game while the object is enabled
    /// </summary>
    public class Pauser : MonoBehaviour
    {
        private static float previousTimeScale = 0;
        private static int openPausers = 0;

        private Object pauserLock = new Object();

        private void OnEnable()
        {
            lock (pauserLock)
            {
                ++openPausers;
                // Only the first enabled pauser records the scale, so overlapping pauses do not
                // store the zero scale.
                if (openPausers == 1)
                {
                    previousTimeScale = Time.timeScale;
                    Time.timeScale = 0;
                }
            }
        }

        private void OnDisable()
        {
            lock (pauserLock)
            {
                --openPausers;
                if (openPausers == 0)
                {
                    Time.timeScale = previousTimeScale;
                    previousTimeScale = 0;
                }
            }
        }
    }
}
