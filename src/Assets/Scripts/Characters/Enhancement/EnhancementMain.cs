/*
 * Unity component that hands a points tracker to the main enhancement screen. It re-raises that
 * screen's Finished event as its own Done event, with null event args.
 */
using System;
using Vellezo.Dorvevan.Characters.UI.Enhancement;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class EnhancementMain : MonoBehaviour
    {
        [SerializeField]
        private EnhancementMainUI mainScreen;

        public event EventHandler Done;
        public void Init(IEnhancementPointsTracker pointsTracker)
        {
            mainScreen.InitPointsTracker(pointsTracker);
        }

        private void Awake()
        {
            mainScreen.Finished += MainScreen_Finished;
        }
        private void OnDestroy()
        {
            // Unsubscribing mirrors the Awake subscription so the screen keeps no handler to a
            // destroyed component.
            mainScreen.Finished -= MainScreen_Finished;
        }

        private void MainScreen_Finished(object sender, EventArgs e)
        {
            Done?.Invoke(this, null);
        }
        private void OnValidate()
        {

        }
    }
}
