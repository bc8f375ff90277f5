/*
 * Serializable message set for attacks: the basic opening, success and failure templates plus an
 * armor-absorption template that is set in the inspector.
 */
using System;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Messages.Containers
{
    [Serializable]
    public class AttackMessageContainer : BasicMessageContainer, IAttackMessageContainer
    {
        [SerializeField]
        [Tooltip("Message of the damage absorbed by the armor")]
        private CombatMessageTemplate armor;

        public CombatMessageTemplate Armor => armor;
    }
}
