using UnityEngine;

namespace Vellezo.Dorvevan.Common
{ // Exists for the sole purpose of being provided to animations
    public class GOActivator : MonoBehaviour
    {
        /// <summary>
        /// Toggles the whole GameObject, not just this component.
        /// </summary>
        public void Activate(bool activate)
        {
            gameObject.SetActive(activate);
        }
    }
}
