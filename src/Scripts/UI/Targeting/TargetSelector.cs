/*
 * Binds one toggle to one FighterUI and turns that pairing into target events. Turning the toggle
 * on raises Selected with the fighter's character, and unloading a selected fighter raises
 * Selected with null. Loading a fighter into an unselected toggle raises LoadedWhenUnselected. The
 * selector stays hidden until its fighter loads.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Targeting
{
    [RequireComponent(typeof(Toggle))]
    public class TargetSelector : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup canvasGroup = null;

        private Toggle toggle;

        private FighterUI fighterUI;

        public event EventHandler<TargetSelectedEventArgs> Selected;
        public event EventHandler LoadedWhenUnselected;

        public void InitFighterUI(FighterUI fighterUI)
        {
            // Rebinding drops the old FighterUI's handlers and the toggle's runtime listeners, so
            // one selector does not report for two fighters. This must run after Awake, which
            // fetches the toggle.
            if (this.fighterUI != null)
            {
                this.fighterUI.Loaded -= FighterUI_Loaded;
                this.fighterUI.Unloaded -= FighterUI_Unloaded;
            }

            this.fighterUI = fighterUI;

            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener(on => SelectTarget(on, fighterUI));

            fighterUI.Loaded += FighterUI_Loaded;
            fighterUI.Unloaded += FighterUI_Unloaded;
        }


        public bool HasFighter => fighterUI.CurrentCharacter != null;

        public void SetToOn()
        {
            toggle.isOn = true;
        }

        private void Awake()
        {
            toggle = GetComponent<Toggle>();

            canvasGroup.Hide();
        }

        private void FighterUI_Loaded(object sender, EventArgs e)
        {
            canvasGroup.Show();

            // If the toggle is already on when its fighter loads, Selected is raised again so the
            // group picks up the new character.
            if (toggle.isOn)
                SelectTarget(true, fighterUI);
            else
            {
                if (LoadedWhenUnselected != null)
                    LoadedWhenUnselected(this, null);
            }
        }

        private void FighterUI_Unloaded(object sender, EventArgs e)
        {
            if (toggle.isOn)
            {
                if (Selected != null)
                    Selected(this, new TargetSelectedEventArgs(null));
            }

            canvasGroup.Hide();
        }

        private void SelectTarget(bool isOn, FighterUI fighterUI)
        {
            // Turning the toggle off raises nothing.
            if (isOn)
            {
                if (Selected != null)
                    Selected(this, new TargetSelectedEventArgs(fighterUI.CurrentCharacter));
            }
        }
    }
}
