using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Campaign;
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.GameOver.Points
{
    /// <summary>
    /// Handles score generation at end game.
    /// </summary>
    public class GameScoreCalculator
    {
        private IPlayer player;

        /// <summary>
        /// Initializes a new instance of the <see cref="GameScoreCalculator"/> class.
        /// </summary>
        /// <param name="player">The player.</param>
        public GameScoreCalculator(IPlayer player)
        {
            this.player = player;
        }

        /// <summary>
        /// Calculates the end game score.
        /// </summary>
        /// <param name="gameOverReason">The game over reason.</param>
        /// <returns></returns>
        public EndGameScore CalculateScore(SavedGameOverReason gameOverReason)
        {
            // Every part is read from the player at call time, so scores reflect its state when
            // called.
            int decorationsScore = player.DecorationsCase.GetTotalDecorationsScore();
            int vanquishedScore = player.DefeatedEnemies.Score;
            int rankScore = player.Rank.CurrentRankScore;

            EndGameScore scores = new EndGameScore(decorationsScore, vanquishedScore, rankScore);

            // Killed and other reasons leave RetirementScore at 0, which the animation then skips.
            if (gameOverReason == SavedGameOverReason.Won || gameOverReason == SavedGameOverReason.Retired)
            {
                // A new CampaignHandler is made on each call.
                scores.RetirementScore = new CampaignHandler().CampaignScore();
            }

            return scores;
        }
    }
}
