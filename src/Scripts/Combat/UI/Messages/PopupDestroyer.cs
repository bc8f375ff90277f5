/*
 * An Animator state behaviour that destroys the object in Container when its state exits.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Messages
{
    class PopupDestroyer : StateMachineBehaviour
    {
        public GameObject Container { get; set; }

        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Container must be assigned before the state exits, which the popup scripts do in
            // Awake.
            Destroy(Container);
        }
    }
}
