namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Creates a regulator that allows all help activations at the first entrance.
    /// </summary>
    public class NullInteractableHelpRegulator : IInteractableHelpRegulator
    {
        /// <summary>
        /// Always allows highlighting, and Highlighted records nothing, so the highlight is allowed
        /// every time.
        /// </summary>
        public bool CanHighlight()
        {
            return true;
        }

        public void Highlighted()
        {
        }
    }
}
