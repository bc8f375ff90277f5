// Stand-in for the Unity engine: UnityEngine.ScriptableObject (only what the game calls).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            instance.name = "";
            Lifecycle.Call(instance, "Awake", "OnEnable");
            return instance;
        }
    }
}
