namespace Vellezo.Dorvevan.Lull.Happenings
{
    /// <summary>
    /// How the current rank is compared with a required rank.
    /// </summary>
    public enum RankRequirementType
    {
        Exactly,
        AtLeast,
        AtMost
    }
}
