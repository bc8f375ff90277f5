using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Decorates a notice's text with a colour, to make it more recognizable.
    /// </summary>
    [CreateAssetMenu(fileName = "NoticeEmbellisher", menuName = "Dorvevan/UI/NoticeEmbellisher")]
    public class NoticeEmbellisher : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Colour of the decorated text")]
        private Color textColor = Color.white;

        public string DecorateText(string text)
        {
            return UIHelper.RichTextEncloseColorTag(text, textColor);
        }
    }
}
