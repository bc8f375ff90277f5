// Stand-in for the Unity engine: UnityEngine.Animator, StateMachineBehaviour and AnimatorStateInfo (only what
// the game calls). Nothing is animated: the animator records the bools set on it and the triggers
// pulled (by hash), which GetBool/IsTriggerSet read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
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

        public void SetTrigger(int id) => triggers.Add(id);

        public bool IsTriggerSet(int id) => triggers.Contains(id);

        public void SetBool(int id, bool value) => parameters[id] = value;

        public bool GetBool(int id) => parameters.TryGetValue(id, out object v) && v is bool b && b;

        // No animator controller is loaded, so it holds no state machine behaviours.
        public T GetBehaviour<T>() where T : StateMachineBehaviour => null;

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new T[0];
    }
}
