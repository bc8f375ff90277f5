/*
 * Serializable message set for throws, built on the attack container so that it also carries the
 * opening, success, failure and armor templates. It adds inspector-set critical, shield-broken and
 * failed-approach templates, all exposed read-only.
 */
using System;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Messages.Containers
{
    [Serializable]
    public class ThrowActionMessageContainer : AttackMessageContainer, IThrowActionMessageContainer
    {
        [SerializeField]
        [Tooltip("Message of the critical hit")]
        private CombatMessageTemplate critical;

        [SerializeField]
        [Tooltip("Message of the javelin breaking the defender's shield")]
        private CombatMessageTemplate shieldBroken;

        [SerializeField]
        [Tooltip("Message of the failed throw that lets an enemy approach")]
        private CombatMessageTemplate failApproach;

        public CombatMessageTemplate Critical => critical;
        public CombatMessageTemplate ShieldBroken => shieldBroken;
        public CombatMessageTemplate FailApproach => failApproach;
    }
}
