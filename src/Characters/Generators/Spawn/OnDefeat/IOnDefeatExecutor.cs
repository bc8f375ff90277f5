/*
 * Declares one parameterless Execute method that returns nothing.
 */
namespace Vellezo.Dorvevan.Characters.Generators.Spawn.OnDefeat
{
	public interface IOnDefeatExecutor
	{
		void Execute();
	}
}
