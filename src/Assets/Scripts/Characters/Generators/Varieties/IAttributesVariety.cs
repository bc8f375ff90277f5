/*
 * Groups eight value varieties, one per character attribute from strength to intellect, each
 * rolling an integer through RollValue.
 */
namespace Vellezo.Dorvevan.Characters.Generators.Varieties
{
	public interface IAttributesVariety
	{
		ICharacterValueVariety Strength { get; }
		ICharacterValueVariety Endurance { get; }
		ICharacterValueVariety Constitution { get; }
		ICharacterValueVariety Quickness { get; }
		ICharacterValueVariety Coordination { get; }
		ICharacterValueVariety Charisma { get; }
		ICharacterValueVariety Awareness { get; }
		ICharacterValueVariety Intellect { get; }
	}
}
