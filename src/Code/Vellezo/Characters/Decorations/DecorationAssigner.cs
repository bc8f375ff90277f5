/*
 * Gives a decoration to the player by adding it to the player's case and then asking the feedback
 * producer to show it.
 */
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Characters.Decorations
{
    public class DecorationAssigner
    {
        private IDecorationFeedback feedbackProducer;

        public DecorationAssigner(IDecorationFeedback feedbackProducer)
        {
            this.feedbackProducer = feedbackProducer;
        }

        public void AssignDecoration(IPlayer player, Decoration decoration,
            string introTextLocKey, UnityAction afterAssignmentCallback)
        {
            // Single-item form; delegates with a quantity of 1.
            AssignDecoration(player, decoration, 1, introTextLocKey,
                afterAssignmentCallback);
        }

        public void AssignDecoration(IPlayer player, Decoration decoration, int quantity,
            string introTextLocKey, UnityAction afterAssignmentCallback)
        {
            // The case is updated before the feedback, and the callback is passed on to the
            // feedback producer rather than called here.
            player.DecorationsCase.AddDecoration(decoration, quantity);
            feedbackProducer.GiveFeedback(decoration, quantity, introTextLocKey,
                afterAssignmentCallback);
        }
    }
}
