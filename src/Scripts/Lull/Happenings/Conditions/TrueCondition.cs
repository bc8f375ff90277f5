namespace Vellezo.Dorvevan.Lull.Happenings.Conditions
{
    /// <summary>
    /// Always return true, meaning that this has always the right conditions to happen.
    /// </summary>
    public class TrueCondition : Condition
    {
        public override bool IsMet()
        {
            // Ignores all game state, so this condition never blocks a happening.
            return true;
        }
    }
}
