/*
 * Classifies an opponent's weapon reach against the current character's. A shorter opponent reach
 * is a disadvantage, denied when the current character is under the enclosed-exempt penalty. A
 * longer reach is an advantage, denied when the opponent is under it. Equal reaches ignore both
 * flags.
 */
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.Reach
{
    public class OpponentReachComparer
    {
        public OpponentReachComparer()
        {

        }

        public ReachComparison CompareReach(IWeapon currentWeapon, IWeapon opponentWeapon,
            bool isUnderEnclosedExemptPenalty, bool isOpponentUnderEnclosedExemptPenalty)
        {
            int currentReach = currentWeapon.Reach;
            int opponentReach = opponentWeapon.Reach;

            // Example: current reach 3 and opponent reach 2 give DisadvantageOpponent, or
            // DeniedDisadvantageOpponent if the current character is penalized.
            if (IsOpponentDisadvantage(currentReach, opponentReach))
            {
                if (isUnderEnclosedExemptPenalty)
                {
                    return ReachComparison.DeniedDisadvantageOpponent;
                }
                else
                {
                    return ReachComparison.DisadvantageOpponent;
                }
            }
            else if (IsEquals(currentReach, opponentReach))
            {
                return ReachComparison.Equals;
            }
            else
            {
                if (isOpponentUnderEnclosedExemptPenalty)
                {
                    return ReachComparison.DeniedAdvantageOpponent;
                }
                else
                {
                    return ReachComparison.AdvantageOpponent;
                }
            }
        }

        /// <summary>
        /// True only when the defender's reach is strictly greater and the defender has no penalty.
        /// Example: attacker 2, defender 3, no penalty gives true; equal reaches give false.
        /// </summary>
        public bool IsDefenderAdvantage(int attackerReach, int defenderReach, bool isDefenderUnderEnclosedExeptPenalty)
        {
            return IsOpponentAdvantage(attackerReach, defenderReach)
                && !isDefenderUnderEnclosedExeptPenalty;
        }

        private bool IsOpponentDisadvantage(int currentReach, int opponentReach)
        {
            return opponentReach < currentReach;
        }

        private bool IsEquals(int currentReach, int opponentReach)
        {
            return opponentReach == currentReach;
        }

        private bool IsOpponentAdvantage(int currentReach, int opponentReach)
        {
            return opponentReach > currentReach;
        }
    }
}
