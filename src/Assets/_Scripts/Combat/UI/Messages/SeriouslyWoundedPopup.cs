/*
 * Creates a new instance of a message prefab each time Popup is called, and launches it with the
 * prefab's own text.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Messages
{
    public class SeriouslyWoundedPopup : MonoBehaviour
    {
        [SerializeField, Tooltip("Prefab of the messages to display")]
        private CombatMessageText messagePrefab;

        public void Popup()
        {
            var newPopup = Instantiate(messagePrefab, transform);
            newPopup.LaunchAsIs();
        }

        private void OnValidate()
        {
        }
    }
}
