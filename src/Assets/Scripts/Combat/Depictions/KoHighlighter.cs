/*
 * Adds HighlightKo, which only calls the inherited TurnOn.
 */
namespace Vellezo.Dorvevan.Combat.Depictions
{
    public class KoHighlighter : FighterHighlighter
    {
        public void HighlightKo()
        {
            TurnOn();
        }
    }
}
