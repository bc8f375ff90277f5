/*
 * Serialized holder that exposes its configured feint sub-actions as an array of the interface
 * type.
 */
using System;

namespace Vellezo.Dorvevan.Combat.Actions.Types.SubActions.Containers
{
    [Serializable]
    public class FeintSubActionContainer
    {
        [UnityEngine.SerializeField]
        private FeintSubAction[] subActions;

        public IFeintSubAction[] SubActions => subActions;
    }
}
