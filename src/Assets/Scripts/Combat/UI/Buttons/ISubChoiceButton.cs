/*
 * Contract for a sub-choice button that can be removed.
 */
namespace Vellezo.Dorvevan.Combat.UI.Buttons
{
    public interface ISubChoiceButton
    {
        void Remove();
    }
}
