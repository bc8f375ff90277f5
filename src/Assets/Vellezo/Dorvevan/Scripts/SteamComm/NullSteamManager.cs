/*
 * Steam manager whose Initialized property always returns false.
 */
namespace Vellezo.Dorvevan.SteamComm 
{
    public class NullSteamManager : ISteamManager
    {
        public bool Initialized { get {
            return false; 
        } }
    }
}
