/*
 * Brings each timed spawn group into combat one group at a time, then hands control back through
 * afterOperation with the round number. SyncedOperation queues every enemy group followed by every
 * ally group, each tagged with a side flag. ProcessNext takes one group, subscribes to the UI's
 * ingress-completed event and starts one ingress per character. When the group's last ingress
 * completes, the handler unsubscribes and dispatches the group's localized spawn alert with
 * ProcessNext as its callback, so the next group starts only after that alert. An empty queue ends
 * the chain by invoking afterOperation.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Interface.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Sync
{
    public class TimedSpawnSynchronizer : ICombatSynchronizer
    {
        private CombatUI combatUI;

        private IEnumerable<TimedSpawn> timedSpawnEnemies;
        private IEnumerable<TimedSpawn> timedSpawnAllies;

        /// <summary>
        /// Pending groups; the bool is true for enemies and false for allies, and it picks
        /// EnemyIngress or AllyIngress.
        /// </summary>
        private Queue<Tuple<TimedSpawn, bool>> timedSpawnToProcess;

        /// <summary>
        /// Group being brought in; the completion handler reads its message key after all of its
        /// ingresses finish.
        /// </summary>
        private TimedSpawn currentTimedSpawn;
        /// <summary>
        /// Ingress completions still awaited for currentTimedSpawn only; it is reset for each
        /// group.
        /// </summary>
        private int ingressCounter;
        private int currentRound;
        private Action<int> afterOperation;

        public TimedSpawnSynchronizer(
            CombatUI combatUI,
            IEnumerable<TimedSpawn> timedSpawnEnemies,
            IEnumerable<TimedSpawn> timedSpawnAllies,
            int currentRound,
            Action<int> afterOperation
        )
        {
            this.combatUI = combatUI;

            this.timedSpawnEnemies = timedSpawnEnemies;
            this.timedSpawnAllies = timedSpawnAllies;

            this.currentRound = currentRound;

            this.afterOperation = afterOperation;

            timedSpawnToProcess = new Queue<Tuple<TimedSpawn, bool>>();

            ingressCounter = 0;
        }

        public void SyncedOperation()
        {
            foreach (TimedSpawn timedSpawns in timedSpawnEnemies)
            {
                timedSpawnToProcess.Enqueue(new Tuple<TimedSpawn, bool>(timedSpawns, true));
            }

            foreach (TimedSpawn timedSpawns in timedSpawnAllies)
            {
                timedSpawnToProcess.Enqueue(new Tuple<TimedSpawn, bool>(timedSpawns, false));
            }

            // If both collections are empty, this goes straight to afterOperation.
            ProcessNext();
        }

        private void ProcessNext()
        {
            if (timedSpawnToProcess.Count > 0)
            {
                Tuple<TimedSpawn, bool> dequeued = timedSpawnToProcess.Dequeue();
                currentTimedSpawn = dequeued.Item1;
                bool enemies = dequeued.Item2;

                // Spawn is enumerated here for the count and again in the loop below, so both
                // passes must yield the same characters for the count to reach zero.
                ingressCounter = currentTimedSpawn.Spawn.Count();
                if (ingressCounter == 0)
                {
                    Debug.LogWarning("A timed spawn with no spawns was detected");
                    // Empty groups are skipped without subscribing, so no completion event is
                    // awaited for them.
                    ProcessNext();
                    return;
                }

                // Subscribed per group and removed when its count reaches zero, so at most one
                // subscription from this object is live at a time.
                combatUI.IngressCompleted += CombatUI_IngressCompleted;

                foreach (ICharacter substitute in currentTimedSpawn.Spawn)
                {
                    if (enemies)
                    {
                        combatUI.EnemyIngress(substitute);
                    }
                    else
                    {
                        combatUI.AllyIngress(substitute);
                    }
                }
            }
            else
            {
                afterOperation.Invoke(currentRound);
            }
        }

        private void CombatUI_IngressCompleted(object sender, EventArgs e)
        {
            Debug.Log("Timed spawn ingress received!");
            ingressCounter--;
            if (ingressCounter == 0)
            {
                combatUI.IngressCompleted -= CombatUI_IngressCompleted;
                // ProcessNext is passed as the alert's callback, so processing continues only when
                // the alert dispatcher calls back.
                Management.Alerts.AlertDispatcher.Dispatch(
                    TranslationLocator.Translator.LocalizeKey(currentTimedSpawn.SpawnMessageLocKey),
                    ProcessNext,
                    0f
                );
            }
        }
    }
}
