using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    /// <summary>
    /// This class is the parent of all action choice containers. Holds the functionality
    /// to activate and deactivate all of them at once when needed.
    /// </summary>
    public class ChoiceContainerParent : MonoBehaviour
    {
        /// <summary>
        /// Activates/deactivates the game object
        /// </summary>
        /// <param name="active">Whether to activate or not</param>
        public void Activate(bool active)
        {
            // Deactivating this parent hides every child choice container at once.
            gameObject.SetActive(active);
        }
    }
}
