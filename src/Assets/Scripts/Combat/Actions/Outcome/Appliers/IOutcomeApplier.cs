/*
 * One parameterless Apply call that puts a prepared action outcome into effect.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public interface IOutcomeApplier
    {
        void Apply();
    }
}
