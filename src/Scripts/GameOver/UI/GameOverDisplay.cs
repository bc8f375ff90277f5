using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.GameOver.UI
{
    /// <summary>
    /// Handles UI that displays info of final player's stats
    /// </summary>
    public class GameOverDisplay : MonoBehaviour
    {
        /// <summary>
        /// Displays player's name
        /// </summary>
        [SerializeField]
        private Text txtPlayerName;

        /// <summary>
        /// Displays player's rank
        /// </summary>
        [SerializeField]
        private Text txtRank;

        /// <summary>
        /// Displays player's score
        /// </summary>
        [SerializeField]
        private Text txtScore;

        /// <summary>
        /// Sets the player's name
        /// </summary>
        /// <param name="playerName">Player's name</param>
        public void SetPlayerName(string playerName)
        {
            // Assigned as given, with no formatting or localization.
            txtPlayerName.text = playerName;
        }
        /// <summary>
        /// Sets the player's rank
        /// </summary>
        /// <param name="localizedRank">Player's rank</param>
        public void SetRank(string localizedRank)
        {
            // Expects text already localized; GameOverMaster passes the translated rank name.
            txtRank.text = localizedRank;
        }
        /// <summary>
        /// Sets the player's score
        /// </summary>
        /// <param name="score">Player's score</param>
        public void SetScore(int score)
        {
            // Score is an int, so it goes through UIHelper.SetText instead of a direct assignment.
            UIHelper.SetText(txtScore, score);
        }

        private void OnValidate()
        {
        }
    }
}
