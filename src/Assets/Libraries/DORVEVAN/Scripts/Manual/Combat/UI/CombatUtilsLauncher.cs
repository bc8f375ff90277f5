/*
 * Opens the combat log in a newly instantiated display when its button is clicked, and shows or
 * hides itself as the combat UI becomes interactable or not. The CombatUI event subscriptions are
 * made in Awake and removed in OnDestroy rather than in OnEnable and OnDisable. Because of that,
 * the launcher keeps listening while it is deactivated and can switch itself back on.
 */
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Common.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Class used to open the combat log in the combat window.
    /// </summary>
    public class CombatUtilsLauncher : MonoBehaviour
    {
        [SerializeField] private CombatUI combatUI;

        [Header("Combat log")]
        [SerializeField]
        private Button btnLogCaller;

        [SerializeField]
        [Tooltip("Log display container")]
        private MessagesLogDisplay logDisplayPrefab;

        [SerializeField]
        [Tooltip("Combat log title localization key")]
        private string logTitle;

        [SerializeField]
        [Tooltip("Combat log messages container")]
        private CombatLog combatLog;

        private void Awake()
        {
            btnLogCaller.onClick.AddListener(OpenLog);

            // Subscribing here instead of in OnEnable is what lets Interactable reactivate a
            // launcher that NonInteractable has hidden.
            combatUI.Interactable += CombatUI_Interactable;
            combatUI.NonInteractable += CombatUI_NonInteractable;
        }

        private void OnDestroy()
        {
            // Unsubscribing prevents the combat UI from invoking handlers on a destroyed launcher.
            combatUI.Interactable -= CombatUI_Interactable;
            combatUI.NonInteractable -= CombatUI_NonInteractable;
        }

        private void CombatUI_Interactable(object sender, System.EventArgs e)
        {
            gameObject.SetActive(true);
        }

        private void CombatUI_NonInteractable(object sender, System.EventArgs e)
        {
            gameObject.SetActive(false);
        }

        private void OpenLog()
        {
            // Every click creates a new display instance. Its Open coroutine runs on this
            // launcher, so if the combat UI turns non-interactable, that coroutine stops.
            var instance = Instantiate(logDisplayPrefab);
            StartCoroutine(instance.Open(logTitle, combatLog));
        }

        private void OnValidate() { }
    }
}
