using Vellezo.Dorvevan.Options;
using System.Collections;
using System;
using Vellezo.Dorvevan.Combat.CustomEvents;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Depictions
{
	public class CombatDepiction : MonoBehaviour, ICombatDepiction
	{
		/// <summary>
		/// The base length of one depiction is 1 second, and the peak fires at 0.9 of that length.
		/// Both values are divided by the combat speed in RunDepiction.
		/// </summary>
		static readonly float animationLength = 1f;
		static readonly float peakAnimationFraction = 0.9f;

		ICombatOptionsWrapper combatOptions;
		
		public event EventHandler<CombatDepictionEventArgs> AnimationStarted;
		public event EventHandler AnimationPeak;
		public event EventHandler<CombatDepictionEventArgs> AnimationFinished;

        public void SetCombatOptions(ICombatOptionsWrapper combatOptionsWrapper)
        {
			combatOptions = combatOptionsWrapper;
        }

		public void AttackFailed()
		{
			PlayAttackerAnim();
		}

		/// <summary>
		/// The outcome flags are ignored, so every attacker action depicts the same way. The same
		/// is true of the parameters in the knockdown and throw methods.
		/// </summary>
		public void AttackSuccessful(bool hitArmor)
		{
			PlayAttackerAnim();
		}

		public void DefendAttack()
		{
			PlayDefenderAnim();
		}

		public void DefendFeint()
		{
			PlayDefenderAnim();
		}

		public void DefendKnockDown()
		{
			PlayDefenderAnim();
		}

		public void Feint()
		{
			PlayAttackerAnim();
		}

		public void KnockdownFailed(bool resisted)
		{
			PlayAttackerAnim();
		}

		public void KnockdownSuccessful()
		{
			PlayAttackerAnim();
		}

		public void ThrowSuccessful(bool hitArmor, bool critical)
		{
			PlayAttackerAnim();
		}

		public void ThrowAttackShieldLost()
		{
			PlayAttackerAnim();
		}

		public void ThrowDefendShieldLost()
		{
			PlayDefenderAnim();
		}

		public void ThrowFailed(bool approachFailed)
		{
			PlayAttackerAnim();
		}

		public void Recover()
		{
			PlayAttackerAnim();
		}

		/// <summary>
		/// Raises all three events at once in the same frame, with no coroutine and no wait, and
		/// always marks them as an active action.
		/// </summary>
		public void NoAction()
		{
			AnimationStarted?.Invoke(this, new CombatDepictionEventArgs(true));
			AnimationPeak?.Invoke(this, null);
			AnimationFinished?.Invoke(this, new CombatDepictionEventArgs(true));
		}

		/// <summary>
		/// Launches the depiction anim
		/// </summary>
		private IEnumerator RunDepiction(bool isActiveAction = true)
		{
			// Falls back to a speed of 1 when SetCombatOptions has not been called yet.
			float speed = combatOptions?.CurrentCombatSpeed ?? 1f;

			// Example: at speed 2 the run lasts 0.5 s, the peak comes at 0.45 s and the finish
			// comes 0.05 s later. At speed 1 these times are 1 s, 0.9 s and 0.1 s.
			float effectiveAnimationLength = animationLength / speed;
			float peakTime = effectiveAnimationLength * peakAnimationFraction;
			float currentLengthAfterPeak = effectiveAnimationLength - peakTime;


			AnimationStarted?.Invoke(this, new CombatDepictionEventArgs(isActiveAction));

			yield return new WaitForSeconds(peakTime);

			AnimationPeak?.Invoke(this, null);

			yield return new WaitForSeconds(currentLengthAfterPeak);

			AnimationFinished?.Invoke(this, new CombatDepictionEventArgs(isActiveAction));
		}

		private void PlayAttackerAnim()
        {
			StartCoroutine(RunDepiction());
        }

		/// <summary>
		/// Passing false marks the events as defender actions. FighterPicture uses that flag to
		/// light the defense highlighter instead of the attack one.
		/// </summary>
		private void PlayDefenderAnim()
        {
			StartCoroutine(RunDepiction(false));
        }
	}
}
