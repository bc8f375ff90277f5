namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// A page of the manual that can be opened and closed.
    /// </summary>
    public interface IHelpPage
    {
        void Open();
        void Close();
    }
}
