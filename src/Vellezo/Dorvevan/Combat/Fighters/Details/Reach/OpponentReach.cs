/*
 * Read-only record of one opponent's name, weapon reach, and how that reach compares with the
 * current character's; OpponentReachFactory fills it.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Details.Reach
{
    public class OpponentReach
    {
        private string opponentName;
        private int reach;
        private ReachComparison reachComparison;

        public OpponentReach(string opponentName, int reach, ReachComparison reachComparison)
        {
            this.opponentName = opponentName;
            this.reach = reach;
            this.reachComparison = reachComparison;
        }

        public string OpponentName
        {
            get { return opponentName; }
        }

        public int Reach
        {
            get { return reach; }
        }

        public ReachComparison ReachComparison
        {
            get { return reachComparison; }
        }
    }
}
