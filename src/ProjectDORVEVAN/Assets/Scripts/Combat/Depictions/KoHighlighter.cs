namespace Vellezo.Dorvevan.Combat.Depictions
{
    /// <summary>
    /// Highlights a fighter put out of combat
    /// </summary>
    public class KoHighlighter : FighterHighlighter
    {
        public void HighlightKo()
        {
            TurnOn();
        }
    }
}
