/*
 * Pairs an action command with a float weight; both are set in the constructor, and the private
 * setters keep them from being changed from outside.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class WeightedCommand
    {
        public WeightedCommand(float weight, IActionCommand command)
        {
            Weight = weight;
            Command = command;
        }

        public float Weight { get; private set; }
        public IActionCommand Command { get; private set; }
    }
}
