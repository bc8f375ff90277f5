/*
 * Implements IOutcomeApplier with an Apply that does nothing when called.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class NullOutcomeApplier : IOutcomeApplier
    {
        public void Apply()
        {
        }
    }
}
