/*
 * Groups seven value varieties, one per weapon or shield skill, each rolling an integer for that
 * skill through RollValue.
 */
namespace Vellezo.Dorvevan.Characters.Generators.Varieties
{
	public interface ISkillsVariety
	{
		ICharacterValueVariety ShortSword { get; }
		ICharacterValueVariety LongSword { get; }
		ICharacterValueVariety Polearm { get; }
		ICharacterValueVariety AxeMace { get; }
		ICharacterValueVariety Javelin { get; }
		ICharacterValueVariety Shield { get; }
		ICharacterValueVariety Unarmed { get; }
	}
}
