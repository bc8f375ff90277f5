/*
 * Declares a single yes-or-no query telling whether an unlock is required.
 */
namespace Vellezo.Dorvevan.Battle.Equipment
{
    public interface IEqLockChooser
    {
        bool IsUnlockRequired();
    }
}
