/*
 * Synchronizer whose synced operation runs the given TurnHandler's round directly, with no UI step
 * in between.
 */
namespace Vellezo.Dorvevan.Combat.Sync
{
    public class ImmediateTurnRunSynchronizer : ICombatSynchronizer
    {
        TurnHandler turnHandler;

        public ImmediateTurnRunSynchronizer(TurnHandler turnHandler)
        {
            this.turnHandler = turnHandler;
        }

        public void SyncedOperation()
        {
            turnHandler.ExecuteRound();
        }
    }
}
