/*
 * Switches the combat interface into and out of help mode. LaunchHelp makes every button under the
 * action and subaction containers non-interactable and activates every PressTooltipTrigger under
 * the combat UI. ShudDownHelp reverses both steps. The button state and the trigger state are
 * changed together, so tapping in help mode reaches the triggers instead of running actions.
 */
using Vellezo.Dorvevan.Combat.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Enforcer of the help mode for the combat interface.
    /// </summary>
    public class CombatHelpModeEnforcer : MonoBehaviour, IHelpModeEnforcer
    {
        /// <summary>
        /// Root that is searched for PressTooltipTrigger objects.
        /// </summary>
        [SerializeField]
        [Tooltip("Main combat interface")]
        private CombatUI combatUI;

        [SerializeField]
        [Tooltip("Contains the main combat actions")]
        private ChoiceContainerParent actionsContainer;

        [SerializeField]
        [Tooltip("Contains the combat subactions")]
        private ChoiceContainerParent subActionsContainer;       


        public void LaunchHelp()
        {
            // Buttons are locked before the triggers appear, so a press cannot start an action
            // while help is active.
            EnableButtonsInContainer(actionsContainer, false);
            EnableButtonsInContainer(subActionsContainer, false);
            ActivatePressTriggers();
        }

        public void ShudDownHelp()
        {
            EnableButtonsInContainer(actionsContainer, true);
            EnableButtonsInContainer(subActionsContainer, true);
            DeactivatePressTriggers();
        }

        /// <summary>
        /// Searches only active children, because GetComponentsInChildren defaults to active
        /// objects, and sets interactable on each Button found.
        /// </summary>
        private void EnableButtonsInContainer(ChoiceContainerParent actionsContainer, bool enable)
        {
            var buttons = actionsContainer.GetComponentsInChildren<Button>();
            foreach (var btn in buttons)
            {
                btn.interactable = enable;
            }
        }

        private void ActivatePressTriggers()
        {
            // Passing true includes inactive objects. Without it, triggers that are currently
            // hidden would never be found and activated.
            var triggers = combatUI.GetComponentsInChildren<PressTooltipTrigger>(true);
            foreach (var trgr in triggers)
            {
                trgr.gameObject.SetActive(true);
                // Ensure that the tooltips are always rendered
                trgr.transform.SetAsLastSibling();
            }
        }

        private void DeactivatePressTriggers()
        {
            // Also includes inactive triggers, so every trigger is deactivated whatever its
            // current state.
            var triggers = combatUI.GetComponentsInChildren<PressTooltipTrigger>(true);
            foreach (var trgr in triggers)
            {
                trgr.gameObject.SetActive(false);
            }
        }

        // ---- HELPERS ----

        void OnValidate()
        {
        }
    }
}
