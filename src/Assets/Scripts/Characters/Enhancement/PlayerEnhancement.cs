namespace Vellezo.Dorvevan.Characters.Enhancement
{
    /// <summary>
    /// Enhancements that the player has chosen at the start of his career.
    /// </summary>
    public class PlayerEnhancement
    {
        public bool HasSpentPoints { get; set; }

        public bool NaturalSwordsman { get; set; }

        public bool ShieldMaster { get; set; }

        public void Reset()
        {
            HasSpentPoints = false;
            NaturalSwordsman = false;
            ShieldMaster = false;
        }
    }
}
