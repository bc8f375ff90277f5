/*
 * Marker interface with no members for implementers to provide.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors
{
    public interface IAttackFactor
    {
    }
}
