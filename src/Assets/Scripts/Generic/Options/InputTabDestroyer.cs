using UnityEngine;

namespace Vellezo.Dorvevan.Options
{
    /// <summary>
    /// Destroy the options tab section dedicated to input hardware if the
    /// program is not runnung on a touchscreen.
    /// </summary>
    public class InputTabDestroyer : MonoBehaviour 
    {
        void Awake()
        {
            // Devices with touch support keep the input tab.
            if ( Input.touchSupported ) {
                return ;
            }

            // Unity destroys the object at the end of the current frame, not immediately.
            Destroy(gameObject);
        }
    }
}
