/*
 * Contract with a single parameterless SyncedOperation method.
 */
namespace Vellezo.Dorvevan.Combat.Sync
{
    public interface ICombatSynchronizer
    {
        void SyncedOperation();
    }
}
