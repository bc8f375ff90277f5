namespace Vellezo.Dorvevan.Characters.Records
{
    /// <summary>
    /// How an enemy was vanquished by the player: alone, shared with allies, or wounded
    /// </summary>
    public enum VanquishedType
    {
        Normal,
        Shared,
        Wounded
    }
}
