/*
 * Interface with no members; it adds no methods to its implementers.
 */
namespace Vellezo.Dorvevan.Characters.Attributes
{
    public interface IAttributeDamageMultiplier
    {
    }
}
