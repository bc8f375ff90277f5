/*
 * Serializable, inspector-edited message templates for an action's opening, success and failure,
 * exposed read-only. The attack, resistable and throw containers derive from it and add their own
 * templates.
 */
using System;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Messages.Containers
{
    [Serializable]
    public class BasicMessageContainer : IBasicMessageContainer
    {
        [SerializeField]
        [Tooltip("Message announcing the action")]
        private CombatMessageTemplate opening;

        [SerializeField]
        [Tooltip("Message of the successful action")]
        private CombatMessageTemplate success;

        [SerializeField]
        [Tooltip("Message of the failed action")]
        private CombatMessageTemplate failure;

        public CombatMessageTemplate Opening => opening;
        public CombatMessageTemplate Success => success;
        public CombatMessageTemplate Failure => failure;
    }
}
