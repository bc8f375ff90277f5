/*
 * Used when a fighter has no cooldown component: it never reports a cooldown, and adding, reducing
 * or resetting does nothing.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Regeneration
{
    public class NullCooldownRegulator : ICooldownRegulator
    {
        public void AddCooldown(int quantity)
        {
        }
        public bool IsCooldown()
        {
            return false;
        }
        public void ReduceCooldown()
        {
        }
        public void ResetCooldown()
        {
        }
    }
}
