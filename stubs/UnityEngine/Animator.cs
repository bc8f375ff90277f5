// Stand-in for the Unity engine: UnityEngine.Animator, StateMachineBehaviour and AnimatorStateInfo (only what
// the game calls). Nothing is animated: the animator records the parameters set on it and the triggers
// pulled (by hash), which GetBool/GetFloat/GetInteger/IsTriggerSet read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; set; }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        private readonly HashSet<int> triggers = new HashSet<int>();

        // Stable hash of a parameter or state name (FNV-1a).
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name ?? "")
                    hash = (hash ^ c) * 16777619;
                return (int)hash;
            }
        }

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void SetTrigger(int id) => triggers.Add(id);

        public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));

        public void ResetTrigger(int id) => triggers.Remove(id);

        public bool IsTriggerSet(string name) => triggers.Contains(StringToHash(name));

        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);

        public void SetBool(int id, bool value) => parameters[id] = value;

        public bool GetBool(string name) => GetBool(StringToHash(name));

        public bool GetBool(int id) => parameters.TryGetValue(id, out object v) && v is bool b && b;

        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);

        public void SetFloat(int id, float value) => parameters[id] = value;

        public float GetFloat(string name) => GetFloat(StringToHash(name));

        public float GetFloat(int id) => parameters.TryGetValue(id, out object v) && v is float f ? f : 0f;

        public void SetInteger(string name, int value) => SetInteger(StringToHash(name), value);

        public void SetInteger(int id, int value) => parameters[id] = value;

        public int GetInteger(string name) => GetInteger(StringToHash(name));

        public int GetInteger(int id) => parameters.TryGetValue(id, out object v) && v is int i ? i : 0;

        // No animator controller is loaded, so it holds no state machine behaviours.
        public T GetBehaviour<T>() where T : StateMachineBehaviour => null;

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new T[0];
    }
}
