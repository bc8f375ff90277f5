/*
 * Animation events report start, peak and finish, with start and finish carrying
 * CombatDepictionEventArgs. Combat options are set through their own call, and each combat outcome
 * has its own method to depict it.
 */
using System;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Options;

namespace Vellezo.Dorvevan.Combat.Depictions
{
    /// <summary>
    /// Depicts the combat actions of a fighter.
    /// </summary>
    public interface ICombatDepiction
    {
        event EventHandler<CombatDepictionEventArgs> AnimationStarted;
        event EventHandler AnimationPeak;
        event EventHandler<CombatDepictionEventArgs> AnimationFinished;

        void SetCombatOptions(ICombatOptionsWrapper combatOptionsWrapper);

        void AttackFailed();
        /// <summary>
        /// The flag tells the depiction whether armor was hit.
        /// </summary>
        void AttackSuccessful(bool hitArmor);
        void DefendAttack();
        void DefendFeint();
        void DefendKnockDown();
        void Feint();
        void KnockdownFailed(bool resisted);
        void KnockdownSuccessful();
        /// <summary>
        /// Two flags: whether armor was hit and whether the throw was critical.
        /// </summary>
        void ThrowSuccessful(bool hitArmor, bool critical);
        void ThrowAttackShieldLost();
        void ThrowDefendShieldLost();
        void ThrowFailed(bool approachFailed);
        void Recover();
        void NoAction();
    }
}
