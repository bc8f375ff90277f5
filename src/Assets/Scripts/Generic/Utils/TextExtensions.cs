using UnityEngine.UI;

namespace Vellezo.Dorvevan.Utils
{
    /// <summary>
    /// The UIHelper text setters, as extension methods of the text components.
    /// </summary>
    public static class TextExtensions
    {
        public static void SetText(this Text txtComponent, int value)
        {
            UIHelper.SetText(txtComponent, value);
        }
    }
}
