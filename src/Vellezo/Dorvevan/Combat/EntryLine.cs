/*
 * Holds incoming enemy and ally characters in two-stage queues, so each newcomer sits out one call
 * of LetInReplacements before it is released. The Add methods put characters into a waiting queue.
 * LetInReplacements returns everything already ready, enemies first and then allies, and then
 * moves every waiting character to ready. ClearAll and ClearAllPreservingAllies empty the queues
 * and call RemoveFromGame on each character they discard; ClearAllPreservingAllies hands the
 * allies back instead of removing them.
 */
using System.Collections.Generic;

using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat
{
    public class EntryLine
    {
        private Queue<ICharacter> enemyReplacementsWaiting;
        private Queue<ICharacter> enemyReplacementsReady;
        private Queue<ICharacter> allyReplacementsWaiting;
        private Queue<ICharacter> allyReplacementsReady;

        public EntryLine()
        {
            enemyReplacementsWaiting = new Queue<ICharacter>();
            enemyReplacementsReady = new Queue<ICharacter>();
            allyReplacementsWaiting = new Queue<ICharacter>();
            allyReplacementsReady = new Queue<ICharacter>();
        }

        public bool HasEnemies
        {
            get { return enemyReplacementsWaiting.Count > 0 || enemyReplacementsReady.Count > 0; }
        }

        public bool HasAllies
        {
            get { return allyReplacementsWaiting.Count > 0 || allyReplacementsReady.Count > 0; }
        }

        public void AddReplacementEnemy(ICharacter newEnemy)
        {
            enemyReplacementsWaiting.Enqueue(newEnemy);
        }

        public void AddReplacementAlly(ICharacter newAlly)
        {
            allyReplacementsWaiting.Enqueue(newAlly);
        }

        public Queue<ICharacter> LetInReplacements()
        {
            Queue<ICharacter> returnedReplacements = new Queue<ICharacter>();
            
            // Ready queues are drained before waiting ones are promoted, so a character added
            // since the previous call is held back for one call. Example: enemy A is added; the
            // first call returns nothing and moves A to ready; the second call returns A.
            QueueTransfer(enemyReplacementsReady, returnedReplacements);
            QueueTransfer(allyReplacementsReady, returnedReplacements);
            QueueTransfer(enemyReplacementsWaiting, enemyReplacementsReady);
            QueueTransfer(allyReplacementsWaiting, allyReplacementsReady);

            return returnedReplacements;
        }

        public ICollection<ICharacter> ClearAllPreservingAllies()
        {
            ClearQueue(enemyReplacementsWaiting);
            ClearQueue(enemyReplacementsReady);

            ICollection<ICharacter> alliesStillPresent = new List<ICharacter>();
            // Allies are dequeued without RemoveFromGame so the caller keeps them; waiting allies
            // come before ready ones in the returned list.
            while (allyReplacementsWaiting.Count > 0)
            {
                alliesStillPresent.Add(allyReplacementsWaiting.Dequeue());
            }

            while (allyReplacementsReady.Count > 0)
            {
                alliesStillPresent.Add(allyReplacementsReady.Dequeue());
            }

            return alliesStillPresent;
        }

        public void ClearAll()
        {
            ClearQueue(enemyReplacementsWaiting);
            ClearQueue(enemyReplacementsReady);
            ClearQueue(allyReplacementsWaiting);
            ClearQueue(allyReplacementsReady);
        }

        private void QueueTransfer(Queue<ICharacter> originQueue, Queue<ICharacter> destinationQueue)
        {
            while (originQueue.Count > 0)
            {
                destinationQueue.Enqueue(originQueue.Dequeue());
            }
        }

        private void ClearQueue(Queue<ICharacter> queueToClear)
        {
            while (queueToClear.Count > 0)
            {
                ICharacter characterToRemove = queueToClear.Dequeue();
                // Each cleared character is removed from the game as it is dequeued.
                characterToRemove.RemoveFromGame();
            }
        }
    }
}
