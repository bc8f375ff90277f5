namespace Vellezo.Dorvevan.Lull
{
    /// <summary>
    /// An activity that the player can do during a lull.
    /// </summary>
    public interface IActivityPerformer
    {
    }
}
