using UnityEngine;

using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Fighters.Details.UI;
using Vellezo.Dorvevan.Characters.UI;

namespace Vellezo.Dorvevan.Dialogue.UI
{
    /// <summary>
    /// A small interface to show, in dialogues info about the player, such as attributes and skills.
    /// </summary>
    public class DialoguePlayerValuesDisplay : MonoBehaviour
    {
        /// <summary>
        /// A snapshot of the player's attributes, skills and stats, shown while the display key is
        /// held.
        /// </summary>
        [SerializeField]
        private AttributesDisplayContainer attributesDisplay;

        [SerializeField]
        private DisplaySkills skillsDisplay;

        [SerializeField]
        private StatsDisplayContainer statsDisplay;

        // UNITY
        private void Start()
        {
            // Values are read once in Start and never refreshed, so each spawn gets fresh values
            // and a live instance does not update.
            var player = PlayerLocator.GetPlayer();
            attributesDisplay.Refresh(player.Attributes);
            skillsDisplay.Refresh(player.Skills);
            statsDisplay.DisplayStats(player.Stats);
        }


        private void OnValidate()
        {
        }
    }
}
