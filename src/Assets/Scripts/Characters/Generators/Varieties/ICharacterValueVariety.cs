/*
 * Produces one rolled integer from a parameterless call.
 */
namespace Vellezo.Dorvevan.Characters.Generators.Varieties
{
	public interface ICharacterValueVariety
	{
		int RollValue();
	}
}
