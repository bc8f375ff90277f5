/*
 * Serialized holder that exposes its configured knockdown sub-actions as an array of the interface
 * type.
 */
using System;

namespace Vellezo.Dorvevan.Combat.Actions.Types.SubActions.Containers
{
    [Serializable]
    public class KnockdownSubActionContainer
    {
        [UnityEngine.SerializeField]
        private KnockdownSubAction[] subActions;

        public IKnockdownSubAction[] SubActions => subActions;
    }
}
