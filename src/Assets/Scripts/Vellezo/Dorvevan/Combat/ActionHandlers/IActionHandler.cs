/*
 * Contract for a character's action chooser: its accessible action types, acting and ranged
 * acting, per-combat context, end-of-combat cleanup and a Command event.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.CustomEvents;

namespace Vellezo.Dorvevan.Combat.ActionHandlers
{
    public interface IActionHandler
    {
        event EventHandler<CommandEventArgs> Command;

        ActionTypes AccessibleActions { get; }

        void Act();
        void RangedAct();
        void SetContextInfo(IContextInfo contextInfo);
        void EndOfCombatCleansing();
    }
}
