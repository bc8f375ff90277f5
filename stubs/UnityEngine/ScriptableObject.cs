// Stand-in for the Unity engine: UnityEngine.ScriptableObject (only what the game calls).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = "";
            Lifecycle.Call(instance, "Awake", "OnEnable");
            return instance;
        }
    }
}
