/*
 * Takes an integer and returns it adjusted to enforced limits.
 */
namespace Vellezo.Dorvevan.Characters.LimitsEnforcers
{
	public interface ICharacterLimitsEnforcer
	{
		int EnforceLimits(int value);
	}
}
