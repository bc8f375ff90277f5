/*
 * Runs one character's part in combat. It performs actions, keeps per-turn and per-combat flags,
 * and raises the events that the effect and wimpy trackers listen to. Awake wires up the helpers.
 * PrepareForCombat must run before any hit or end-of-turn call, because it creates the
 * enclosed-exempt penalty tracker, which OnEndOfTurn then ages each turn. ApplyRotationEnd and
 * ApplyCombatEnd reset the combat state, and ApplyCombatEnd also drops the side.
 */
using System;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Combat.Actions.Outcome;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.Fighters.Details.Counters;
using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Combat.Fighters.Effects;
using Vellezo.Dorvevan.Combat.Fighters.Regeneration;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Inventory;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters
{
    public class Fighter : MonoBehaviour, IFighter
    {
        [SerializeField] SpatialSettings spatialSettings = default;
        
        Side side;
        ICharacter character;
        ICombatDepiction combatDepiction;
        ActionApplier applier;
        ActionState actionState;
        /// <summary>
        /// Created for each combat in PrepareForCombat and set to null in ResetAfterCombatPhase.
        /// Hit, TimeTick and IsUnderEnclosedExemptPenalty all dereference it, so they need a
        /// prepared fighter.
        /// </summary>
        IEnclosedExemptPenaltyTracker enclosedExemptPenaltyTracker;
        ICooldownRegulator cooldownRegulator;
        IRecoverCounter recoverCounter;
        IRespiteCounter respiteCounter;

        bool wasAttackedSinceLastAction;
        bool wasHitSinceLastAction; 
        bool everHitByPlayer;
        bool everHitByAlly;
        int multiAttacksInRound;
        int consecutiveMissedActions;


        // ---
        // EVENTS
        // ---
        public event EventHandler EnteringCombat;
        public event EventHandler ActionStarted;
        public event EventHandler ActionFinished;
        public event EventHandler<FighterDefeatedEventArgs> Ko;
        public event EventHandler EndOfAction;
        public event EventHandler EndOfTurn;
        public event EventHandler WasVictimOfAttack;
        public event EventHandler MissedAction;
        public event EventHandler MultiAction;


        // ---
        // GETTERS
        // ---
        public Side Side => side;
        public ICooldownRegulator CooldownRegulator => cooldownRegulator;
        public ICombatDepiction Depiction { get => combatDepiction; private set => combatDepiction = value; }
        public bool WasAttackedSinceLastAction { get => wasAttackedSinceLastAction; set => wasAttackedSinceLastAction = value; }

        public bool WasHitSinceLastAction 
        { 
            get => wasHitSinceLastAction;
            // Setting true records the hit on the penalty tracker and raises WasVictimOfAttack.
            // Setting false only clears the flag, which lets Awake and the resets set it while no
            // tracker exists.
            private set
            {
                wasHitSinceLastAction = value;
                if (wasHitSinceLastAction)
                {
                    enclosedExemptPenaltyTracker.Hit();
                    WasVictimOfAttack?.Invoke(this, null);
                }
            }
        }

        public bool IsUnderEnclosedExemptPenalty => enclosedExemptPenaltyTracker.IsUnderPenalty;
        public int MultiAttacksInRound { get => multiAttacksInRound; set => multiAttacksInRound = value; }
        public int ConsecutiveMissedActions { get => consecutiveMissedActions; set => consecutiveMissedActions = value; }
        public bool EverHitByPlayer { get => everHitByPlayer; private set => everHitByPlayer = value; }
        public bool EverHitByAlly { get => everHitByAlly; private set => everHitByAlly = value; }
        /// <summary>
        /// Computed on every read from the reach of the weapon held at that moment.
        /// </summary>
        public bool IsPhalanx => spatialSettings.IsPhalanxWeapon(character.Inventory.Weapon.HeldWeapon.Reach);
        public IRecoverCounter RecoverCounter => recoverCounter;
        public IRespiteCounter RespiteCounter => respiteCounter;



        // ---
        // PUBLIC METHODS
        // ---
        public void Action(ISpecificAction specificAction)
        {
            // The order is ActionStarted, then the action computes an outcome from the character,
            // the applier executes it, and ActionFinished follows.
            ActionStarted?.Invoke(this, null);
            var outcome = specificAction.Act(character);
            applier.Execute(outcome);
            ActionFinished?.Invoke(this, null);
        }

        public void PrepareForCombat(Side sideToAssign)
        {
            side = sideToAssign;
            // Example: a slope coefficient of 0.8 caps stance at 80% of MaxStance and sets the
            // current stance to that cap. The Side getter used here already returns the side
            // assigned just above.
            if (sideToAssign.SlopeCoefficient < 1)
            {
                float cap = StatSet.MaxStance * Side.SlopeCoefficient;
                character.Stats.ChangeStanceCap(cap);
                character.Stats.Stance = cap;
            }

            MultiAttacksInRound = 0;
            ConsecutiveMissedActions = 0;
            // EnteringCombat fires before the new penalty tracker is created and before cooldown
            // and counters are reset, so handlers must not rely on those being ready.
            EnteringCombat?.Invoke(this, null);
            enclosedExemptPenaltyTracker = 
                character.Inventory.Weapon.HeldWeapon.MakeEnclosedExemptPenaltyTracker(spatialSettings, sideToAssign.Enclosed);
            cooldownRegulator.ResetCooldown();
            recoverCounter.ResetCounter();
            respiteCounter.ResetCounter();
        }

        public EffectTracker StartEffectsTracking()
        {
            // Each call creates and starts a new tracker. The caller keeps it and must call
            // StopTracking on it to detach its handlers.
            var effectsTracker = new EffectTracker(spatialSettings, this);
            effectsTracker.StartTracking(character.Stats, character.Inventory, side);
            return effectsTracker;
        }

        public void OnEndOfTurn()
        {
            // TimeTick reads the attacked flag before it is cleared, and EndOfTurn is raised last,
            // so listeners see the ticked penalty and the reduced cooldown.
            enclosedExemptPenaltyTracker.TimeTick(WasAttackedSinceLastAction);
            WasAttackedSinceLastAction = false;
            WasHitSinceLastAction = false;
            cooldownRegulator.ReduceCooldown();
            EndOfTurn?.Invoke(this, null);
        }

        public void ApplyRotationEnd(bool fallBack)
        {
            ResetAfterCombatPhase();
            ReduceFatigueAfterRotation(fallBack);
        }

        public void ApplyCombatEnd()
        {
            ResetAfterCombatPhase();
            side = null;
        }
        

        public void MissedActionOccurrence()
        {
            MissedAction?.Invoke(this, null);
        }

        public void MultiActionOccurrence()
        {
            MultiAction?.Invoke(this, null);
        }

        /// <summary>
        /// EverHitByAlly is set when a non-player attacker hits a fighter whose several opponents
        /// include the player, that is, when the hit comes from one of the player's allies.
        /// </summary>
        public void SuccessfullyAttacked(bool byPlayer)
        {
            WasHitSinceLastAction = true;
            if (byPlayer)
            {
                EverHitByPlayer = true;
            }
            else if (side.Opponents.Count > 1 && !side.IsPlayerSide)
            {
                EverHitByAlly = true;
            }
        }

        public bool QualifiesWoundedCombatInterrupted()
        {
            // Fighters on the player's side and phalanx fighters never qualify. Any other fighter
            // qualifies when seriously wounded and never hit by one of the player's allies.
            if (side.IsPlayerSide || IsPhalanx)
            {
                return false;
            }

            return character.Stats.IsSeriouslyWounded && !everHitByAlly;
        }



        // ---
        // PRIVATE METHODS
        // ---

        void Awake()
        {
            character = GetComponent<ICharacter>();
            Depiction = GetComponent<ICombatDepiction>();

            // With no cooldown component on the object, a do-nothing regulator is used, so later
            // calls on cooldownRegulator need no null checks.
            cooldownRegulator = GetComponent<ICooldownRegulator>() 
                ?? new NullCooldownRegulator();
            
            applier = new ActionApplier(Depiction);
            actionState = new ActionState(this, applier);
            actionState.End += ActionState_End;

            recoverCounter = new RecoverCounter(this);
            respiteCounter = new RespiteCounter(this);

            WasAttackedSinceLastAction = false;
            WasHitSinceLastAction = false;

            EverHitByPlayer = false;
            EverHitByAlly = false;
            ConsecutiveMissedActions = 0;
            MultiAttacksInRound = 0;
        }


        void Start()
        {
            // Subscribed in Start, which runs after every Awake on the object.
            character.Stats.Lost += Stats_Lost;
            character.Stats.DangerousHealthReached += Stats_DangerousHealthReached;
        }

        void Stats_DangerousHealthReached(object sender, System.EventArgs e)
        {
        }

        void Stats_Lost(object sender, System.EventArgs e)
        {
            // Ko passes the stats object that raised Lost as its sender, not this fighter, and it
            // is raised before character.Die().
            Ko?.Invoke(sender, new FighterDefeatedEventArgs(character, true));
            character.Die();
        }

        void ActionState_End(object sender, EventArgs e)
        {
            EndOfAction?.Invoke(this, null);
        }

        void ResetAfterCombatPhase()
        {
            WasAttackedSinceLastAction = false;
            WasHitSinceLastAction = false;
            // Undoes any slope cap and restores full stance. The penalty tracker is dropped, so
            // PrepareForCombat must run again before the next hit or end of turn.
            character.Stats.ResetStanceCap();
            character.Stats.Stance = StatSet.MaxStance;
            character.Stats.ResetAttitude();
            cooldownRegulator.ResetCooldown();
            recoverCounter.ResetCounter();
            respiteCounter.ResetCounter();
            enclosedExemptPenaltyTracker = null;
        }

        void ReduceFatigueAfterRotation(bool fallBack)
        {
            // A fall back removes the full Endurance from Fatigue, otherwise only a tenth of it;
            // for example, Endurance 30 lowers Fatigue by 30 or by 3.
            int factor = fallBack ? 1 : 10;
            character.Stats.Fatigue -= character.Attributes.Endurance / factor;
        }



        void OnValidate()
        {

        }
    }
}
