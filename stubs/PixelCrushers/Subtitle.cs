// Stand-in for the Pixel Crushers Dialogue System: Subtitle, the line being shown (only what the game calls).
namespace PixelCrushers.DialogueSystem
{
    public class Subtitle
    {
        public FormattedText formattedText = new FormattedText();
    }

    public class FormattedText
    {
        public string text = string.Empty;
    }
}
