/*
 * Gives feedback on a decoration and quantity, taking an intro localization key and a UnityAction
 * callback.
 */
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Characters.Decorations
{
    public interface IDecorationFeedback
    {
        void GiveFeedback(Decoration decoration, int quantity, string introTextLocKey,
            UnityAction afterFeedbackCallback);
    }
}
