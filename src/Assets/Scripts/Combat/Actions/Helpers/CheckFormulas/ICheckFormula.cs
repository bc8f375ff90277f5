/*
 * Declares no members, so it only tags implementing types.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Helpers.CheckFormulas
{
    public interface ICheckFormula
    {
    }
}
