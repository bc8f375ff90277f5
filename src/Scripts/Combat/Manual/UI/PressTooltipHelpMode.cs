/*
 * Toggles a combat help mode from one button by swapping its click listener between enabling and
 * disabling, and passes each switch to the IHelpModeEnforcer on the same object. This object is
 * active only while help is on. When hover tooltips are available, the button and this component
 * are destroyed instead.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Button to trigger activating and shutting down the help mode for the combat interface.
    /// </summary>
    [RequireComponent(typeof(IHelpModeEnforcer))]
    public class PressTooltipHelpMode : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Button activating/deactivating help mode")]
        private Button btnHelpMode;

        private IHelpModeEnforcer helpModeEnforcer;


        // ---- LIFECYCLE ----

        private void Awake()
        {
            helpModeEnforcer = GetComponent<IHelpModeEnforcer>();

            // Without hover mode, start in the off state so the first click enables help.
            if (!TooltipModeChooser.HasHoverMode())
            {
                DisableHelpMode();
            } else 
            {
                Destroy(btnHelpMode.gameObject);
                Destroy(gameObject);
            }
        }

        private void OnDisable()
        {
            // Any deactivation leaves help shut down and the button wired to enable it again.
            DisableHelpMode();
        }


        // ---- INTERNAL ----
        
        private void EnableHelpMode()
        {
            gameObject.SetActive(true);
            // Clearing listeners first leaves exactly one handler, so each click toggles once.
            btnHelpMode.onClick.RemoveAllListeners();
            btnHelpMode.onClick.AddListener(DisableHelpMode);
            helpModeEnforcer.LaunchHelp();
        }

        private void DisableHelpMode()
        {
            gameObject.SetActive(false);
            btnHelpMode.onClick.RemoveAllListeners();
            btnHelpMode.onClick.AddListener(EnableHelpMode);
            helpModeEnforcer.ShudDownHelp();
        }


        // ---- HELPERS ----

        void OnValidate()
        {
        }
    }
}
