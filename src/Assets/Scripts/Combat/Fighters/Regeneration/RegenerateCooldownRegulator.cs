/*
 * Counts a fighter's cooldown in turns. AddCooldown raises it, ReduceCooldown lowers it by one
 * without going below 0, and IsCooldown is true while it is above 0.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Regeneration
{
    public class RegenerateCooldownRegulator : MonoBehaviour, ICooldownRegulator
    {
        int cooldown;
        
        void Awake()
        {
            ResetCooldown();
        }
        
        public void AddCooldown(int quantity)
        {
            cooldown += quantity;
        }

        public bool IsCooldown()
        {
            return cooldown > 0;
        }

        public void ReduceCooldown()
        {
            // Example: 2 becomes 1, 1 becomes 0, and 0 stays 0.
            cooldown = Mathf.Max(0, cooldown -= 1);
        }

        public void ResetCooldown()
        {
            cooldown = 0;
        }

     
    }
}
