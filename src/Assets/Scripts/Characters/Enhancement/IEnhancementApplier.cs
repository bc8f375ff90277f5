/*
 * Marker contract for enhancement appliers; it declares no members.
 */
namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public interface IEnhancementApplier
    {
    }
}
