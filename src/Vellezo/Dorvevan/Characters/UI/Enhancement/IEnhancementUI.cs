/*
 * Declares no members, so implementing it requires no methods at all.
 */
namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public interface IEnhancementUI
    {
    }
}
