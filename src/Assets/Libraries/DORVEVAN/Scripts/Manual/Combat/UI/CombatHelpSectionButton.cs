/*
 * Wires its own Button to open the assigned CombatHelpSection when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Class used to launch a combat help section.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class CombatHelpSectionButton : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The section corresponding to this button")]
        private CombatHelpSection section;

        private Button btn;

        private void Awake()
        {
            btn = GetComponent<Button>();
            // The section must be assigned in the inspector, because Awake uses it without a null
            // check.
            btn.onClick.AddListener(section.Open);
        }

        private void OnValidate()
        {
        }
    }
}
