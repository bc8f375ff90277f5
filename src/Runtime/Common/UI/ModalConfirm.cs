/*
 * A modal confirmation window. Initialize must be called before any answer, because it stores the
 * initializer that both button handlers read, fills in the question and wires the ok and cancel
 * buttons. Either answer runs the matching action from the initializer, if there is one, and then
 * destroys the whole window.
 */
using Vellezo.Dorvevan.Common.Confirms;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// A modal window asking the player to confirm an action. It destroys itself once answered.
    /// </summary>
    public class ModalConfirm : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Shows the question asked")]
        private Text questionText;

        [SerializeField]
        private Button okButton;

        [SerializeField]
        private Button cancelButton;

        /// <summary>
        /// Optional. Every use of it is null-checked, so the window still works when no toggle is
        /// assigned.
        /// </summary>
        [SerializeField]
        [Tooltip("When checked on ok, this confirm won't be shown again")]
        private Toggle stopShowingToggle;

        private ConfirmInitializer initializer;

        public void Initialize(ConfirmInitializer initializer)
        {
            this.initializer = initializer;
            questionText.text = initializer.LocalizedQuestion;
            if (stopShowingToggle != null)
            {
                stopShowingToggle.isOn = false;
                // The toggle is reset to off and shown only when the initializer names a real
                // option that can be stopped.
                stopShowingToggle.gameObject.SetActive(!initializer.StopConfirmOptionWrapper.IsNullOptionName(initializer.StopShowingOptionName));
            }
            okButton.onClick.AddListener(Ok);
            cancelButton.onClick.AddListener(Cancel);
        }

        private void Ok()
        {
            // The option is stopped before the ok action runs, and only on ok; cancel never stops
            // it.
            if (stopShowingToggle != null && stopShowingToggle.isOn)
            {
                initializer.StopConfirmOptionWrapper.StopConfirm(initializer.StopShowingOptionName);
            }
            initializer.OkAction?.Invoke();
            Destroy(gameObject);
        }

        private void Cancel()
        {
            initializer.CancelAction?.Invoke();
            Destroy(gameObject);
        }
    }
}
