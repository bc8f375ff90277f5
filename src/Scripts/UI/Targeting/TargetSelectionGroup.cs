/*
 * Coordinates the target toggles. It stores the selected fighter and forwards each selector's
 * Selected as TargetSelected. When the current target disappears, or a fighter loads while nothing
 * is targeted, it picks the first selector that holds a fighter.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Targeting
{
    public class TargetSelectionGroup : MonoBehaviour
    {
        [SerializeField]
        private List<TargetSelector> targetSelectors = null;

        [SerializeField]
        private CanvasGroup canvasGroup = null;

        public event EventHandler<TargetSelectedEventArgs> TargetSelected;

        private ICharacter currentTarget;
        public ICharacter CurrentTarget
        {
            get { return currentTarget; }
            private set { currentTarget = value; }
        }


        public void Show()
        {
            // The picker is shown only when more than one target is available; with one target
            // there is nothing to choose.
            if (targetSelectors.Count(ts => ts.HasFighter) > 1)
                canvasGroup.Show();
        }

        public void Hide()
        {
            canvasGroup.Hide();
        }

        private void PromptSelection()
        {
            // If no fighter is loaded anywhere, nothing is selected and CurrentTarget stays null.
            TargetSelector selectable = targetSelectors.FirstOrDefault(ts => ts.HasFighter);

            if (selectable != null)
                selectable.SetToOn();
        }

        private void Awake()
        {
            foreach (TargetSelector ts in targetSelectors)
            {
                ts.Selected += Ts_Selected;
                ts.LoadedWhenUnselected += Ts_LoadedOnUnselected;
            }
        }

        private void Ts_LoadedOnUnselected(object sender, EventArgs e)
        {
            if (CurrentTarget == null)
                PromptSelection();
        }

        private void Ts_Selected(object sender, TargetSelectedEventArgs e)
        {
            CurrentTarget = e.Target;

            // PromptSelection may turn another toggle on. That re-enters this handler and sets
            // CurrentTarget to the new fighter before this call forwards its own null event.
            if (CurrentTarget == null)
                // The fighter has become unselected for any reason (e.g. beaten or escaped),
                // we need to select another fighter now. 
                PromptSelection();

            if (TargetSelected != null)
                TargetSelected(sender, e);
        }
    }
}
