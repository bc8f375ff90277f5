/*
 * Serializable message set for a resistable action: the basic templates plus one for the defender
 * resisting, filled in the inspector.
 */
using System;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Messages.Containers
{
    [Serializable]
    public class ResistableActionMessageContainer : BasicMessageContainer, IResistableActionMessageContainer
    {
        [SerializeField]
        [Tooltip("Message of the action resisted by the defender")]
        private CombatMessageTemplate resist;

        public CombatMessageTemplate Resist => resist;
    }
}
