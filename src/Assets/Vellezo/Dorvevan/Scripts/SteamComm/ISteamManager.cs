/*
 * Declares an interface with no members, so it serves only as a type.
 */
namespace Vellezo.Dorvevan.SteamComm 
{
    public interface ISteamManager
    {
    }
}
