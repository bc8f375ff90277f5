/*
 * Ties a button's interactable state to the turn runner: StartMonitoring sets it once immediately,
 * then refreshes it on every TurnConsumed event.
 */
using System;
using Vellezo.Dorvevan.Lull.Turns;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.UI
{
    /// <summary>
    /// Keeps a button that spends turns interactable only while there are turns left
    /// </summary>
    public class TurnButtonMonitor
    {
        private TurnRunner turnRunner;
        private Button button;

        public TurnButtonMonitor(TurnRunner turnRunner, Button button)
        {
            this.turnRunner = turnRunner;
            this.button = button;
        }

        public void StartMonitoring()
        {
            RefreshButton();
            turnRunner.TurnConsumed += TurnRunner_TurnConsumed;
        }

        private void TurnRunner_TurnConsumed(object sender, EventArgs e)
        {
            RefreshButton();
        }

        private void RefreshButton()
        {
            // E.g. 1 remaining turn keeps the button enabled, while 0 or fewer disables it.
            button.interactable = turnRunner.RemainingTurns > 0;
        }
    }
}
