using Vellezo.Dorvevan.Common.UI;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.LevelLoading
{
    public class SceneChangeLoadOperator : MonoBehaviour, ILoadOperator
    {
        [SerializeField]
        private PlainFader fader;

        public event EventHandler StartedLoading;

        public event EventHandler FinishedLoading;

        public IEnumerator OnStart()
        {
            // warn other classes that the load system is going to start working   
            if (StartedLoading != null)
                StartedLoading(this, null);

            // OnStart ends only once the fader has reached alpha 1.
            yield return StartCoroutine(Fade(1));
        }

        public void MarkProgress(float percent)
        {
            // no one to mark progress to here
        }

        public IEnumerator OnFinish()
        {
            yield return StartCoroutine(Fade(0));

            // warn other classes that the load system is working again
            if (FinishedLoading != null)
                FinishedLoading(this, null);
        }

        /// <summary>
        /// Raises the same start event as OnStart, but shows the fader at once with no fade.
        /// </summary>
        public IEnumerator InstantFade()
        {
            // warn other classes that the load system is going to start working   
            if (StartedLoading != null)
                StartedLoading(this, null);

            fader.InstantFullyVisible();
            yield return null;
        }

        IEnumerator Fade(float finalAlpha)
        {
            // fade in when load ends               
            yield return StartCoroutine(fader.Fade(finalAlpha));
        }

        private void OnValidate()
        {
        }
    }
}
