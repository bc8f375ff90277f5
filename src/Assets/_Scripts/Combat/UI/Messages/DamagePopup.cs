/*
 * A floating value popup driven by its own Animator. Popup writes the text and fires the Popup
 * trigger, and SetupEnemy sets the Enemy bool. Every PopupDestroyer on the animator receives this
 * GameObject, so leaving one of their states destroys the popup.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Messages
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Text))]
    public class DamagePopup : MonoBehaviour
    {
        private Animator animator;
        private Text variationText;

        /// <summary>
        /// These names must match the parameters in the animator controller, or the trigger and the
        /// bool have no effect.
        /// </summary>
        private int launchHash = Animator.StringToHash("Popup");
        private int enemyHash = Animator.StringToHash("Enemy");

        public void SetupEnemy(bool isEnemy)
        {
            SetEnemyFlag(isEnemy);
        }

        public void Popup(string variation)
        {
            variationText.text = variation;
            animator.SetTrigger(launchHash);
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
            variationText = GetComponent<Text>();

            // GetBehaviours returns all matching behaviours, so every destroyer state knows which
            // object to destroy.
            var popupDestroyers = animator.GetBehaviours<PopupDestroyer>();
            foreach (var popupDestroyer in popupDestroyers)
            {
                popupDestroyer.Container = gameObject;
            }
        }

        void OnDisable()
        {
            // Disabling also destroys the popup, so it does not outlive its parent's deactivation.
            Destroy(gameObject);
        }

        private void SetEnemyFlag(bool value)
        {
            animator.SetBool(enemyHash, value);
        }
    }
}
