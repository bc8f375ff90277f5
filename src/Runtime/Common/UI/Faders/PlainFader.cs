using System.Collections;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Plain fader over a canvas group, performing its fadings through the FadingPerformer
    /// </summary>
    public class PlainFader : FadingPerformer
    {
        public IEnumerator Fade(float finalAlpha)
        {
            return PerformFading(finalAlpha);
        }

        public void InstantHide()
        {
            SetFaderInstantAlpha(0f);
        }

        public void InstantFullyVisible()
        {
            SetFaderInstantAlpha(1f);
        }
    }
}
