/*
 * Adds integer amounts to a cooldown, checks it, reduces it and resets it.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Regeneration
{
    public interface ICooldownRegulator
    {
        void AddCooldown(int quantity);
        bool IsCooldown();
        void ReduceCooldown();
        void ResetCooldown();
    }
}
