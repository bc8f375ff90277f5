// Stand-in for the Unity engine: UnityEngine.Animator, StateMachineBehaviour and AnimatorStateInfo (only what
// the game calls). Nothing is animated: the bools set and the triggers pulled are not kept, as nothing reads them back.
// The animator holds the state machine behaviours that its controller would, in a field that the scene or prefab sets.
using System.Linq;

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
        [SerializeField]
        private StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];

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

        public void SetTrigger(int id)
        {
        }

        public void SetBool(int id, bool value)
        {
        }

        public T GetBehaviour<T>() where T : StateMachineBehaviour => behaviours.OfType<T>().FirstOrDefault();

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => behaviours.OfType<T>().ToArray();
    }
}
