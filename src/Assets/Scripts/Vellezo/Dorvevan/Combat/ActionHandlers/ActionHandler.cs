/*
 * Base component for choosing a character's actions. Subclasses implement Act and RangedAct, and
 * raise Command through OnCommand, because a C# event can only be invoked by its declaring class.
 * Awake caches the character on the same GameObject. Context info set by SetContextInfo is
 * dropped, along with all running coroutines, at the end of combat.
 */
using System;
using UnityEngine;

using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.CustomEvents;

namespace Vellezo.Dorvevan.Combat.ActionHandlers
{
    /// <summary>
    /// Base of the components choosing the actions of the character they're attached to
    /// </summary>
    public abstract class ActionHandler : MonoBehaviour, IActionHandler
    {
        [SerializeField] protected ActionTypes accessibleActions;

        protected ICharacter character;
        protected IContextInfo currentContextInfo;

        public event EventHandler<CommandEventArgs> Command;

        public ActionTypes AccessibleActions => accessibleActions;

        public abstract void Act();
        public abstract void RangedAct();

        public void SetContextInfo(IContextInfo contextInfo)
        {
            currentContextInfo = contextInfo;
        }

        public void EndOfCombatCleansing()
        {
            StopAllCoroutines();
            currentContextInfo = null;
        }

        protected void OnCommand(object sender, CommandEventArgs e)
        {
            Command?.Invoke(sender, e);
        }

        protected virtual void Awake()
        {
            // Subclasses that override Awake must call this base version to get the character.
            character = GetComponent<ICharacter>();
        }

        protected virtual void OnValidate()
        {
        }
    }
}
