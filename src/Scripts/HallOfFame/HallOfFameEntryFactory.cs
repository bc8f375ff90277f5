using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations.Persistence;
using Vellezo.Dorvevan.GameOver.Points;
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.HallOfFame
{
    /// <summary>
    /// Processes the producion of hall of fame entries.
    /// </summary>
    public class HallOfFameEntryFactory
    {
        /// <summary>
        /// Initializes a new instace of HallOfFameEntryFactory
        /// </summary>
        public HallOfFameEntryFactory()
        {

        }

        /// <summary>
        /// Produces a new entry for the Hall of Fame
        /// </summary>
        /// <param name="player">The current IPlayer instance</param>
        /// <param name="gameOverReason">A saved gane over reason that indicates why the game is over</param>
        /// <param name="gameOverDescriptionLocKey">A localization key for a brief explanation about the game over reason</param>
        /// <returns>A HallOfFameEntry containing all the information necessary to indentify the player and rank</returns>
        public HallOfFameEntry MakeEntry(IPlayer player, SavedGameOverReason gameOverReason, string gameOverDescriptionLocKey)
        {
            // Same calculator as the game over animation, so for the same player and reason the
            // entry holds the points shown on screen.
            GameScoreCalculator calc = new GameScoreCalculator(player);
            EndGameScore gameScore = calc.CalculateScore(gameOverReason);

            int vanquishedScore = gameScore.VanquishedScore;
            int decorationScore = gameScore.DecorationsScore;
            int rankScore = gameScore.RankScore;
            int retirementScore = gameScore.RetirementScore;

            HallOfFameEntryScoreTable scoreTable = new HallOfFameEntryScoreTable(vanquishedScore, decorationScore, rankScore, retirementScore);
            // Decorations are stored as save data, not as the live case.
            DecorationsSaver decSaver = new DecorationsSaver(player.DecorationsCase);
            SavedDecorationsCase decorationsCase = decSaver.SaveDecorations();
            // Save data splits defeated enemies into three lists that the entry keeps apart.
            SavedVanquishedEnemies vanquishedEnemies = player.DefeatedEnemies.MakeSaveData();

            // Scrt is the value HallOfFameProducer compares to reject duplicate entries.
            HallOfFameEntry curEntry = new HallOfFameEntry(player.CharName, player.Rank.CurrentRank, player.Scrt, 
                decorationsCase, vanquishedEnemies.DefeatedEnemies, vanquishedEnemies.SharedDefeatedEnemies, 
                vanquishedEnemies.WoundedDefeatedEnemies, scoreTable, player.Stats.Virtue);

            // Reason and description key are set after construction, not through the constructor.
            curEntry.SetGameOverType(gameOverReason, gameOverDescriptionLocKey);

            return curEntry;
        }
    }
}
