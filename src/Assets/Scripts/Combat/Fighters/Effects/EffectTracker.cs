/*
 * Keeps the set of combat effects active on one fighter and raises an event whenever an effect
 * enters or leaves that set. StartTracking applies the current fatigue, side, weapon and shield
 * state and subscribes to the stat, fighter and shield events that can change them. Each handler
 * recomputes one effect through ActivateEffect or DeactivateEffect, which fire only on a real
 * change. StopTracking unsubscribes the same handlers and resets the state, so the tracker can be
 * started again.
 */
using System;
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.Slots.Events;

namespace Vellezo.Dorvevan.Combat.Fighters.Effects
{
    public class EffectTracker
    {
        ISpatialSettings spatialSettings;
        IFighter fighter;
        StatSet statSet;
        CharInventory inventory;
        Side side;
        
        /// <summary>
        /// The raw fatigue level last applied. Level 0 maps to no effect, so a fresh tracker treats
        /// the fighter as unfatigued.
        /// </summary>
        int lastFatigueLevel;
        /// <summary>
        /// Decided once in each StartTracking from the held weapon. It also controls whether the
        /// attack and turn events get subscribed, so StopTracking reads the same value to
        /// unsubscribe.
        /// </summary>
        bool usingEnclosedExemptWeapon;
        
        HashSet<EffectType> activeEffects;
        /// <summary>
        /// Guards StartTracking and StopTracking, so repeated calls neither subscribe handlers
        /// twice nor unsubscribe twice.
        /// </summary>
        bool tracking;


        public EffectTracker(ISpatialSettings spatialSettings, IFighter fighter)
        {
            this.spatialSettings = spatialSettings;
            this.fighter = fighter;
            lastFatigueLevel = 0;
            tracking = false;
            activeEffects = new HashSet<EffectType>();
        }


        // ---
        // EVENTS
        // ---
        public event EventHandler<EffectEventArgs> EffectActivated;
        public event EventHandler<EffectEventArgs> EffectDeactivated;


        // ---
        // PUBLIC METHODS
        // ---
        public void StartTracking(StatSet charStatSet, CharInventory charInventory, Side side)
        {
            if (tracking)
            {
                return;
            }
            tracking = true;

            statSet = charStatSet;
            inventory = charInventory;
            // Initial fatigue is applied before subscribing, so a fighter already at level 2 gets
            // Tired right away instead of waiting for the next change.
            HandleFatigue(statSet.GetFatigueLevel());
            statSet.FatigueChanged += StatSet_FatigueChanged;

            usingEnclosedExemptWeapon = 
                spatialSettings.IsEnclosedExemptWeapon(inventory.Weapon.HeldWeapon.SkillType);
            // side must be set before HandleSide and HandleShield run, because both of them read
            // it.
            this.side = side;
            HandleSide();

            if (usingEnclosedExemptWeapon)
            {
                fighter.WasVictimOfAttack += Fighter_WasVictimOfAttack;
                fighter.EndOfTurn += Fighter_EndOfTurn;
            }

            HandleShield(inventory.Shield.HeldShield == null);
            inventory.Shield.ShieldChanged += Shield_ShieldChanged;
        }

        public void StopTracking()
        {
            if (!tracking)
            {
                return;
            }

            statSet.FatigueChanged -= StatSet_FatigueChanged;
            if (usingEnclosedExemptWeapon)
            {
                fighter.WasVictimOfAttack -= Fighter_WasVictimOfAttack;
                fighter.EndOfTurn -= Fighter_EndOfTurn;
            }
            inventory.Shield.ShieldChanged -= Shield_ShieldChanged;

            // The set is cleared without raising EffectDeactivated, so listeners have to reset
            // their own state when tracking stops.
            side = null;
            inventory = null;
            lastFatigueLevel = 0;
            statSet = null;
            activeEffects.Clear();
            tracking = false;
        }

        public IEnumerable<EffectType> GetActiveEffects()
        {
            // Returns the live set rather than a copy, so what a caller holds changes as effects
            // come and go.
            return activeEffects;
        }

        // ---
        // PRIVATE METHODS
        // ---
        void Fighter_WasVictimOfAttack(object sender, EventArgs e)
        {
            HandleEnclosedExemptWeapon();
        }


        void Fighter_EndOfTurn(object sender, EventArgs e)
        {
            HandleEnclosedExemptWeapon();
        }

        
        void StatSet_FatigueChanged(object sender, EventArgs e)
        {
            HandleFatigue(statSet.GetFatigueLevel());
        }
        
        
        void Shield_ShieldChanged(object sender, ShieldSlotEventArgs e)
        {
            HandleShield(e.HeldShield == null);
        }
        
        
        void HandleSide()
        {
            // Slope is only activated here, once per StartTracking, and it stays active until
            // StopTracking clears the set.
            if (side.IsUnfavourableGround)
            {
                ActivateEffect(EffectType.Slope);
            }

            // An exempt weapon never gets EnclosedWeapon. Its penalty state is read from the
            // fighter instead, and the attack and end-of-turn handlers keep it current.
            if (usingEnclosedExemptWeapon)
            {
                HandleEnclosedExemptWeapon();
            }
            else if (spatialSettings.IsEnclosedPenaltyAppliable(fighter.Side.Enclosed, 
                inventory.Weapon.HeldWeapon.SkillType, inventory.Weapon.HeldWeapon.Reach))
            {
                ActivateEffect(EffectType.EnclosedWeapon);
            }
        }

        
        void HandleEnclosedExemptWeapon()
        {
            if (!usingEnclosedExemptWeapon)
            {
                return;
            }

            if (fighter.IsUnderEnclosedExemptPenalty)
            {
                ActivateEffect(EffectType.EnclosedExemptPenalty);
            }
            else
            {
                DeactivateEffect(EffectType.EnclosedExemptPenalty);
            }
        }

        
        void HandleShield(bool noShield)
        {
            // EnclosedDefense needs all three conditions: no shield, an enclosed side and a
            // fighter who is not a phalanx. It is recomputed only at start and on shield changes.
            if (noShield && side.Enclosed && !fighter.IsPhalanx)
            {
                ActivateEffect(EffectType.EnclosedDefense);
            }
            else
            {
                DeactivateEffect(EffectType.EnclosedDefense);
            }
        }

        
        void HandleFatigue(int newFatigueLevel)
        {
            // Example: going from level 1 to 3 deactivates Fatigued and activates Exhausted.
            // Levels above 3 also map to Exhausted, so going from 3 to 4 removes and re-adds it
            // and raises both events; levels of 0 and below map to nothing, so dropping to 0 only
            // deactivates.
            if (lastFatigueLevel != newFatigueLevel)
            {
                TryEffectEvent(DeactivateEffect, EffectByFatigueLevel(lastFatigueLevel));
                TryEffectEvent(ActivateEffect, EffectByFatigueLevel(newFatigueLevel));
                lastFatigueLevel = newFatigueLevel;
            }
        }

        EffectType? EffectByFatigueLevel(int level)
        {
            switch (level)
            {
                case 1:
                    return EffectType.Fatigued;
                case 2:
                    return EffectType.Tired;
                case 3:
                    return EffectType.Exhausted;
                default:
                    if (level < 1)
                    {
                        return null;
                    }
                    return EffectType.Exhausted;
            }
        }

        /// <summary>
        /// Lets HandleFatigue pass the null result for levels below 1 without a special case; a
        /// null skips the call.
        /// </summary>
        void TryEffectEvent(Action<EffectType> eventRaiser, EffectType? possibleEffectType)
        {
            if (possibleEffectType.HasValue)
            {
                eventRaiser(possibleEffectType.Value);
            }
        }
        
        
        void ActivateEffect(EffectType effect)
        {
            // HashSet.Add returns false for an effect that is already active, which keeps
            // EffectActivated from firing twice for the same effect.
            var added = activeEffects.Add(effect);
            if (added)
            {
                EffectActivated?.Invoke(this, new EffectEventArgs(effect));
            }
        }
        

        void DeactivateEffect(EffectType effect)
        {
            var removed = activeEffects.Remove(effect);
            if (removed)
            {
                EffectDeactivated?.Invoke(this, new EffectEventArgs(effect));
            }
        }
    }
}
