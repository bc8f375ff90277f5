/*
 * Starts the next combat round once every queued substitute has finished entering the field.
 * Callers queue enemy and ally substitutes, then SyncedOperation counts them, subscribes to the
 * UI's ingress-completed event and starts one ingress per substitute. Each completion lowers the
 * shared counter, and the last one unsubscribes and calls the turn handler's ExecuteRound. With
 * nothing queued, the round runs at once.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Sync
{
    public class SubstitutionSynchronizer : ICombatSynchronizer
    {
        private TurnHandler turnHandler;
        private CombatUI combatUI;

        private ICollection<ICharacter> enemySubstitutes;
        private ICollection<ICharacter> allySubstitutes;
        /// <summary>
        /// Number of ingress completions still awaited; it is set from both lists at the start of
        /// SyncedOperation.
        /// </summary>
        private int ingressCounter;

        public SubstitutionSynchronizer(CombatUI combatUI, TurnHandler turnHandler)
        {
            this.turnHandler = turnHandler;
            this.combatUI = combatUI;

            enemySubstitutes = new List<ICharacter>();
            allySubstitutes = new List<ICharacter>();
            ingressCounter = 0;
        }

        public void AddEnemySubstitute(ICharacter substitute)
        {
            enemySubstitutes.Add(substitute);
        }

        public void AddAllySubstitute(ICharacter substitute)
        {
            allySubstitutes.Add(substitute);
        }

        public void SyncedOperation()
        {
            // Example: two enemies and one ally give 3, so the third IngressCompleted event starts
            // the round.
            ingressCounter = enemySubstitutes.Count + allySubstitutes.Count;
            Debug.Log("Substituting " + ingressCounter + " elements!");
            Debug.Log(enemySubstitutes.Count + " of those are enemies!");

            if (ingressCounter == 0)
            {
                turnHandler.ExecuteRound();
                return;
            }

            // Subscribed before any ingress starts, so completions raised while the loops below
            // run are still counted.
            combatUI.IngressCompleted += CombatUI_IngressCompleted;

            foreach (ICharacter substitute in enemySubstitutes)
            {
                combatUI.EnemyIngress(substitute);
            }

            foreach (ICharacter substitute in allySubstitutes)
            {
                combatUI.AllyIngress(substitute);
            }
        }

        private void CombatUI_IngressCompleted(object sender, EventArgs e)
        {
            Debug.Log("Full ingress received!");
            ingressCounter--;
            if (ingressCounter == 0)
            {
                Debug.Log("Ingresses all done!");
                // Unsubscribing here keeps later IngressCompleted events from reaching this
                // handler, pushing the counter below zero or starting another round.
                combatUI.IngressCompleted -= CombatUI_IngressCompleted;
                turnHandler.ExecuteRound();
            }
        }
    }
}
