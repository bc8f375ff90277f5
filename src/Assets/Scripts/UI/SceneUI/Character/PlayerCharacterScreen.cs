/*
 * Fills the character screen once with the current player's attributes, skills, secondary skills,
 * rank with money, and name, and wires the help button to the help runner. Values are read a
 * single time in Start, so later changes to the player are not shown here.
 */
using Vellezo.Dorvevan.Manual;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class PlayerCharacterScreen : MonoBehaviour
    {
        [SerializeField] private AttributesDisplayContainer attributesDisplayContainer = default;
        [SerializeField] private DisplaySkills skillsDisplay = default;
        [SerializeField] private DisplaySecondarySkills secondarySkillsDisplay = default;
        [SerializeField] private DisplayRank rankDisplay = default;

        [Space(10)]
        [SerializeField] private Text txtPlayerName = default;

        [Space(10)]
        [Header("Help")]
        [SerializeField] private PlayerScreenHelpRunner helpRunner = default;
        [SerializeField] private Button btnHelp = default;



        /*
         * UNITY METHODS
         */
        void Awake()
        {
            // Wired in Awake so the button responds as soon as the object is active, before Start
            // reads any player data.
            btnHelp.onClick.AddListener(helpRunner.Run);
        }

        void Start()
        {
            var player = PlayerLocator.GetPlayer();

            attributesDisplayContainer.Refresh(player.Attributes);
            // The same skill set feeds both the primary and the secondary skill displays.
            skillsDisplay.Refresh(player.Skills);
            secondarySkillsDisplay.Refresh(player.Skills);
            rankDisplay.Refresh(player.Rank, player.Money);

            txtPlayerName.text = player.CharName;
        }

        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {
            
        }
    }
}
