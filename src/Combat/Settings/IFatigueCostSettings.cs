/*
 * Integer fatigue costs of the attack, feint, knockdown and recover actions.
 */
namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IFatigueCostSettings
    {
        int Attack { get; }
        int Feint { get; }
        int Knockdown { get; }
        int Recover { get; }
    }
}
