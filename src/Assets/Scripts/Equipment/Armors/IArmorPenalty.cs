/*
 * Penalties an armor puts on awareness and quickness.
 */
namespace Vellezo.Dorvevan.Equipment.Armors
{
    public interface IArmorPenalty
    {
        int Awareness { get; }
        int Quickness { get; }
    }
}
