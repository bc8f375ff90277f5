/*
 * Help mode for the lull interface only shows or hides the PressTooltipTrigger objects under the
 * assigned SubBoard. LaunchHelp shows them and ShudDownHelp hides them. Unlike the combat
 * enforcer, it does not lock any buttons.
 */
using Vellezo.Dorvevan.Lull.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Enforcer of the help mode for the lull interface.
    /// </summary>
    public class LullHelpModeEnforcer : MonoBehaviour, IHelpModeEnforcer
    {
        [SerializeField]
        [Tooltip("The Lull subBoard containing this help mode")]
        private SubBoard subBoard;


        public void LaunchHelp()
        {
            EnablePressTriggers(true);
        }

        public void ShudDownHelp()
        {
            EnablePressTriggers(false);
        }


        private void EnablePressTriggers(bool enable)
        {            
            // Using enable as includeInactive finds the hidden triggers when showing them. When
            // hiding, only the active ones are found, and those are the only ones that need
            // deactivating.
            var triggers = subBoard.GetComponentsInChildren<PressTooltipTrigger>(enable);
            foreach (var trgr in triggers)
            {
                trgr.gameObject.SetActive(enable);
            }
        }


        // ---- HELPERS ----

        void OnValidate()
        {
        }

    }
}
