/*
 * Declares no members, so implementing it requires no methods at all.
 */
namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public interface IGameSerializer
    {
    }
}
