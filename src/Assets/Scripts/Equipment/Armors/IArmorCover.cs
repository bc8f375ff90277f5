/*
 * Armor cover values per body area: head, neck, torso, arm, groin and leg.
 */
namespace Vellezo.Dorvevan.Equipment.Armors
{
    public interface IArmorCover
    {
        int Head { get; }
        int Neck { get; }
        int Torso { get; }
        int Arm { get; }
        int Groin { get; }
        int Leg { get; }
    }
}
