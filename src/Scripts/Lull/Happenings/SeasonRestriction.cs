namespace Vellezo.Dorvevan.Lull.Happenings
{
    /// <summary>
    /// Season in which a happening can take place.
    /// </summary>
    public enum SeasonRestriction
    {
        NoRestrictions,
        Cold,
        Warm
    }
}
