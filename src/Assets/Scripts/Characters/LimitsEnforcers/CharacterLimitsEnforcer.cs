/*
 * Clamps a character value into the configured limits, with the limits read on every call. With
 * limits 1..20, 25 becomes 20 and -3 becomes 1.
 */
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.LimitsEnforcers
{
	public class CharacterLimitsEnforcer : ICharacterLimitsEnforcer
	{
		private ICharacterLimitsSettings limitsSettings;

		public CharacterLimitsEnforcer(ICharacterLimitsSettings limitsSettings)
		{
			this.limitsSettings = limitsSettings;
		}

		public int EnforceLimits(int value)
		{
			return Mathf.Clamp(value, limitsSettings.MinValue, limitsSettings.MaxValue);
		}
	}
}
