// Stand-in for the Unity engine (UnityEngine.Object): not the engine, only what the game calls.
namespace UnityEngine
{
    public class Object
    {
    }
}
