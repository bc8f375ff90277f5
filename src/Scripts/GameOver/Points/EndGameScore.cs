namespace Vellezo.Dorvevan.GameOver.Points
{
    /// <summary>
    /// Handles endgame score model
    /// </summary>
    public class EndGameScore
    {
        /// <summary>
        /// No total is stored; consumers add the four parts themselves.
        /// </summary>
        int decorationsScore;
        int vanquishedScore;
        int rankScore;
        /// <summary>
        /// Only this part is settable; it stays 0 unless set after construction.
        /// </summary>
        int retirementScore;

        /// <summary>
        /// Score gathered from having decorations
        /// </summary>
        public int DecorationsScore { get { return decorationsScore; } }

        /// <summary>
        /// Score gathered from defeating enemies
        /// </summary>
        public int VanquishedScore { get { return vanquishedScore; } }

        /// <summary>
        /// Score gathered from getting a higher rank
        /// </summary>
        public int RankScore { get { return rankScore; } }

        /// <summary>
        /// Score gathered from getting many chests during a campaign. Valid only for retired or won gameovers.
        /// </summary>
        public int RetirementScore { get { return retirementScore; } set { retirementScore = value; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="EndGameScore"/> class.
        /// </summary>
        /// <param name="decorationsScore">The decorations score.</param>
        /// <param name="vanquishedScore">The vanquished score.</param>
        /// <param name="rankScore">The rank score.</param>
        public EndGameScore(int decorationsScore, int vanquishedScore, int rankScore)
        {
            this.decorationsScore = decorationsScore;
            this.vanquishedScore = vanquishedScore;
            this.rankScore = rankScore;
            // Defaults to 0; GameScoreCalculator sets it only for Won or Retired games.
            retirementScore = 0;
        }
    }
}
