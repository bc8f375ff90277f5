/*
 * One animated message. FeedText sets the text and fires the popup trigger, while LaunchAsIs fires
 * it with the prefab's own text. Awake gives the GameObject to the animator's PopupDestroyer,
 * which destroys it when the popup state exits.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Messages
{
    public class CombatMessageText : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;
        [SerializeField]
        private Text messageText;
        [SerializeField]
        private string popupTrigger;

        private int popupHash;

        public void FeedText(string text)
        {
            messageText.text = text;
            animator.SetTrigger(popupHash);
        }

        public void LaunchAsIs()
        {
            animator.SetTrigger(popupHash);
        }

        private void Awake()
        {
            // The hash is computed once from the trigger name set in the inspector.
            popupHash = Animator.StringToHash(popupTrigger);
            var popupDestroyer = animator.GetBehaviour<PopupDestroyer>();
            popupDestroyer.Container = gameObject;
        }

        void OnDisable()
        {
            // Disabling destroys the message, so it does not outlive its parent's deactivation.
            Destroy(gameObject);
        }

        private void OnValidate()
        {
        }
    }
}
