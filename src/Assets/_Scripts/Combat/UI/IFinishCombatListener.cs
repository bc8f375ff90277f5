/*
 * Interface with no members, usable only as a type marker.
 */
namespace Vellezo.Dorvevan.Combat.UI
{
    public interface IFinishCombatListener
    {
    }
}
