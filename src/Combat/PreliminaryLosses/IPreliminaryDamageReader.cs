/*
 * Declares no members; LuaPreliminaryDamageReader implements it.
 */
namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    public interface IPreliminaryDamageReader
    {
    }
}
