/*
 * Holds one synchronizer and runs it on demand. With none set the call just returns, and the
 * stored one is not cleared after running, so every call repeats it.
 */
namespace Vellezo.Dorvevan.Combat.Sync
{
    public class CombatUISyncHandler
    {
        private ICombatSynchronizer currentSynchronizer;

        public ICombatSynchronizer CurrentSynchronizer { set => currentSynchronizer = value; }

        public void RunSyncedOperation()
        {
            if (currentSynchronizer == null)
            {
                return;
            }
            currentSynchronizer.SyncedOperation();
        }
    }
}
