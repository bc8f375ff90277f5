/*
 * Publishes a combat message by instantiating a text prefab under this object and feeding it the
 * string. Each call creates a separate instance.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Messages
{
    public class CombatMessage : MonoBehaviour
    {
        [SerializeField]
        private CombatMessageText messagePrefab;
        public void PublishMessage(string message)
        {
            var newCombatMessageText = Instantiate(messagePrefab, transform);
            newCombatMessageText.FeedText(message);
        }

        private void OnValidate()
        {
        }
    }
}
