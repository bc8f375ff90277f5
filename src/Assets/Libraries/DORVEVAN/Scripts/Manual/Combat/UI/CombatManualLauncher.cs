/*
 * A button that opens the main combat help. Optionally, the button removes itself on devices that
 * offer no hover mode.
 */
using Vellezo.Dorvevan.Manual.Tooltips;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Class used to launch the combat manual.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class CombatManualLauncher : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Main help container")]
        private CombatHelpMain mainHelp;

        [SerializeField]
        [Tooltip("Destroys this button if hover is not possible on this device")]
        private bool destroyIfNotHover;

        private Button btnLauncher;

        private void Awake()
        {
            // Returning straight after Destroy matters because destruction is deferred to the end
            // of the frame. Without the return, the click listener would still be registered on an
            // object that is going away.
            if (destroyIfNotHover && !TooltipModeChooser.HasHoverMode())
            {
                Destroy(gameObject);
                return;
            }

            btnLauncher = GetComponent<Button>();
            btnLauncher.onClick.AddListener(LaunchHelp);
        }

        private void LaunchHelp()
        {
            mainHelp.TurnOn();
        }

        private void OnValidate() { }
    }
}
