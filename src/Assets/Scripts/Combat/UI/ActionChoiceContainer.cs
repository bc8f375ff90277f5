/*
 * Shows and hides the grid of combat action buttons and switches to and from a detailed choice
 * panel. Show marks the container active, activates its parent, fades in and enables button
 * hotkeys. Release does the reverse once, guarded by isActive, and the parent is deactivated only
 * when the fader reports that the fade-out has finished. Opening the detailed panel releases this
 * container, and going back from it shows the container again, raising ContainerChanged each time.
 * The hotkey manager is made in Awake, so Show and Release rely on Awake having run.
 */
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    [RequireComponent(typeof(GridChoiceContainer))]
    public class ActionChoiceContainer
        : MonoBehaviour,
            IUIParent,
            IFinishCombatListener,
            IActionButtonsContainer
    {
        [SerializeField]
        private ChoiceContainerParent containerParent;

        [SerializeField]
        private ActionContainerFader fader;

        [SerializeField]
        private DetailedChoiceContainer detailedChoiceContainer;

        [SerializeField]
        private CombatTooltipContainer combatTooltipContainer;

        [SerializeField, Space(10)]
        private InputListener actionInputListener;

        [SerializeField]
        private ActionChoiceHotkeyManagerFactory actionChoiceHotkeyManagerFactory;

        private GridChoiceContainer gridChoiceContainer;
        private IActionChoiceHotkeyManager hotkeyManager;

        /// <summary>
        /// Guards Release, so hotkeys are disabled and the fade-out started only once per Show.
        /// </summary>
        private bool isActive;

        public event EventHandler ContainerChanged;

        public DetailedChoiceContainer DetailedChoiceContainer => detailedChoiceContainer;

        public ICombatTooltipContainer CombatTooltipContainer => combatTooltipContainer;

        public Transform Transform => transform;

        public InputListener ActionInputListener => actionInputListener;

        public bool IsActive => isActive;

        public void Close()
        {
            Release();
        }

        public void Activate(bool activate)
        {
            containerParent.Activate(activate);
        }

        public void Show()
        {
            isActive = true;
            Activate(true);
            StartCoroutine(fader.Show());
            hotkeyManager.EnableHotkeys(this);
        }

        /// <summary>
        /// Sizes the grid by the number of direct children, so it belongs after buttons are added
        /// or removed.
        /// </summary>
        public void Resize()
        {
            gridChoiceContainer.Resize(transform.childCount);
        }

        public void OnCombatFinished()
        {
            // Stops the Show or Hide sequences started from this component before the parent is
            // deactivated.
            StopAllCoroutines();
            Activate(false);
            detailedChoiceContainer.OnCombatFinished();
        }

        public ActionButton[] GetContainedActionButtons()
        {
            // GetComponentsInChildren skips inactive children by default and also searches this
            // object itself.
            return GetComponentsInChildren<ActionButton>();
        }

        private void Awake()
        {
            hotkeyManager = actionChoiceHotkeyManagerFactory.MakeHotkeyManager();

            gridChoiceContainer = GetComponent<GridChoiceContainer>();

            // Subscribed in Awake and removed in OnDestroy, so the handlers live exactly as long
            // as this component.
            detailedChoiceContainer.Shown += DetailedChoiceContainer_Shown;
            detailedChoiceContainer.Back += DetailedChoiceContainer_Back;

            fader.Hidden += Fader_Hidden;
        }

        private void Start()
        {
            // Start runs after every Awake in the scene, so the detailed panel is already set up
            // when it is closed.
            detailedChoiceContainer.Close();
        }

        private void OnDestroy()
        {
            detailedChoiceContainer.Shown -= DetailedChoiceContainer_Shown;
            detailedChoiceContainer.Back -= DetailedChoiceContainer_Back;

            fader.Hidden -= Fader_Hidden;
        }

        private void Fader_Hidden(object sender, EventArgs e)
        {
            // Deactivation waits for the fade-out, so the container stays visible while it fades.
            containerParent.Activate(false);
        }

        private void DetailedChoiceContainer_Back(object sender, EventArgs e)
        {
            Show();
            // Raised after Show, so listeners already see the container active.
            ContainerChanged?.Invoke(this, null);
        }

        private void DetailedChoiceContainer_Shown(object sender, EventArgs e)
        {
            DetailedChoiceOpened();
        }

        private void DetailedChoiceOpened()
        {
            // Release does nothing if the container is already inactive, but ContainerChanged is
            // raised either way.
            Release();

            ContainerChanged?.Invoke(this, null);
        }

        private void Release()
        {
            if (isActive)
            {
                hotkeyManager.DisableHotkeys(this);
                isActive = false;
                StartCoroutine(fader.Hide());
            }
        }

        private void OnValidate()
        {
        }
    }
}
