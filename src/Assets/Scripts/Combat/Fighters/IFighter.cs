/*
 * The combat side of a character: events mark combat entry, action start and finish, KO, end of
 * action and turn, being attacked, and missed or multiple actions. State covers side, cooldown,
 * depiction, recover and respite counters, and flags for who has hit it. Methods run the combat
 * cycle from PrepareForCombat through turns and rotation ends to ApplyCombatEnd.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.Fighters.Details.Counters;
using Vellezo.Dorvevan.Combat.Fighters.Effects;
using Vellezo.Dorvevan.Combat.Fighters.Regeneration;

namespace Vellezo.Dorvevan.Combat.Fighters
{
    /// <summary>
    /// The combat side of a character: its actions, its side and its state in the fight.
    /// </summary>
    public interface IFighter
    {
        event EventHandler EnteringCombat;

        event EventHandler ActionStarted;

        event EventHandler ActionFinished;

        event EventHandler<FighterDefeatedEventArgs> Ko;

        event EventHandler EndOfAction;

        event EventHandler EndOfTurn;

        event EventHandler WasVictimOfAttack;

        event EventHandler MissedAction;

        event EventHandler MultiAction;

        Side Side { get; }

        ICooldownRegulator CooldownRegulator { get; }

        ICombatDepiction Depiction { get; }

        /// <summary>
        /// Set to true by the successful attack, phalanx attack and feint appliers each time they
        /// apply.
        /// </summary>
        bool WasAttackedSinceLastAction { get; set; }

        bool IsUnderEnclosedExemptPenalty { get; }

        int MultiAttacksInRound { get; set; }

        int ConsecutiveMissedActions { get; set; }

        bool EverHitByPlayer { get; }

        bool EverHitByAlly { get; }

        bool IsPhalanx { get; }

        IRecoverCounter RecoverCounter { get; }

        IRespiteCounter RespiteCounter { get; }

        void Action(ISpecificAction specificAction);

        void PrepareForCombat(Side sideToAssign);

        EffectTracker StartEffectsTracking();

        void OnEndOfTurn();

        void ApplyRotationEnd(bool fallBack);

        void ApplyCombatEnd();

        void MissedActionOccurrence();

        void MultiActionOccurrence();

        /// <summary>
        /// Called by both successful attack appliers with whether the attacker is the player.
        /// </summary>
        void SuccessfullyAttacked(bool byPlayer);

        bool QualifiesWoundedCombatInterrupted();
    }
}
