/*
 * Eight read-only starting attribute values, used as the input type of ICharacter.InitAttributes
 * and IAttributeSet.OverrideAttributes.
 */
namespace Vellezo.Dorvevan.Characters.Attributes
{
    public interface IAttributesInitializer
    {
        int Strength { get; }
        int Endurance { get; }
        int Constitution { get; }
        int Quickness { get; }
        int Coordination { get; }
        int Charisma { get; }
        int Awareness { get; }
        int Intellect { get; }
    }
}
