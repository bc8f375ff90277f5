/*
 * Routes a player-controlled turn through the combat UI. Act or RangedAct subscribes to the UI's
 * Command event and shows the normal or ranged choices, and the handler unsubscribes on the first
 * command before forwarding it through OnCommand.
 */
using UnityEngine;

using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.UI;

namespace Vellezo.Dorvevan.Combat.ActionHandlers
{
    public class UIActionHandler : ActionHandler
    {
        [SerializeField] private ActionTypes rangedActions;
        [SerializeField] private CombatUI combatUI;

        public override void Act()
        {
            // Subscribing before Ready means that a command raised during Ready itself is still
            // caught.
            combatUI.Command += CombatUI_Command;

            combatUI.Ready(character, currentContextInfo);
        }

        public override void RangedAct()
        {
            combatUI.Command += CombatUI_Command;

            combatUI.RangedReady(character, rangedActions, currentContextInfo);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }

        private void CombatUI_Command(object sender, CommandEventArgs e)
        {
            combatUI.Command -= CombatUI_Command;

            OnCommand(sender, e);
        }
    }
}
