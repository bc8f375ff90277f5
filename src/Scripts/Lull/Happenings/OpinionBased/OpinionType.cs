namespace Vellezo.Dorvevan.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// Whose opinion an opinion incident depends on.
    /// </summary>
    public enum OpinionType
    {
        Comrades,
        Superior,
        Commander
    }
}
