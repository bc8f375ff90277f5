namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Tells whether an interactable help may be highlighted, and takes note when it has been.
    /// </summary>
    public interface IInteractableHelpRegulator
    {
        bool CanHighlight();
        void Highlighted();
    }
}
