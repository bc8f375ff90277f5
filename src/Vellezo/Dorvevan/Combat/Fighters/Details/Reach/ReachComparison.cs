/*
 * Names five reach comparison results, two of them denied advantage or disadvantage cases.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Details.Reach
{
    public enum ReachComparison
    {
        Equals,
        AdvantageOpponent,
        DisadvantageOpponent,
        DeniedAdvantageOpponent,
        DeniedDisadvantageOpponent
    }
}
