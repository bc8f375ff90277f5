using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Wrappers;
using Vellezo.Dorvevan.Interface.UInput;

namespace Vellezo.Dorvevan.Combat.UI
{
    /// <summary>
    /// Action choice container that displays a grid with all of its detailed action choices.
    /// </summary>
    [RequireComponent(typeof(GridChoiceContainer))]
    public class DetailedChoiceContainer : MonoBehaviour, IFinishCombatListener, IActionButtonsContainer
    {
        /// <summary>
        /// The parent element of this container
        /// </summary>
        [SerializeField]
        [Tooltip("The parent element of this container")]
        private ChoiceContainerParent containerParent;

        /// <summary>
        /// Fader used to control the display of this container
        /// </summary>
        [SerializeField]
        private ActionContainerFader fader;
        /// <summary>
        /// Button to cancel the action.
        /// </summary>
        [SerializeField]
        private Button btnCancel;

        /// <summary>
        /// The input listener that listens for actions to release this container
        /// </summary>
        [Space(10)]
        [SerializeField]
        private InputListener actionInputListener;

        /// <summary>
        /// Factory used to generate the class that takes care of dealing with hotkey use on action buttons.
        /// </summary>
        [SerializeField]
        private ActionChoiceHotkeyManagerFactory actionChoiceHotkeyManagerFactory;

        /// <summary>
        /// Grid action choice container.
        /// </summary>
        private GridChoiceContainer gridChoiceContainer;

        /// <summary>
        /// Whether this grid is open or not.
        /// </summary>
        private bool isOpen;

        /// <summary>
        /// List of detailed action choices in this grid.
        /// </summary>
        private List<ISubChoiceButton> detailedActionButtons;

        /// <summary>
        /// Current wrapper that is linked to this container
        /// </summary>
        private IUIWrapper currentWrapper;

        /// <summary>
        /// Manages the hotkeys of this container
        /// </summary>
        private IActionChoiceHotkeyManager hotkeyManager;

        /// <summary>
        /// Event to close the grid.
        /// </summary>
        public event EventHandler Closed;
        /// <summary>
        /// Event to go back to validify action choices.
        /// </summary>
        public event EventHandler Back;
        /// <summary>
        /// Event triggered when the container is shown
        /// </summary>
        public event EventHandler Shown;

        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
        }

        public IUIWrapper CurrentWrapper
        {
            get
            {
                return currentWrapper;
            }
        }

        public InputListener ActionInputListener
        {
            get
            {
                return actionInputListener;
            }
        }

        /// <summary>
        /// Release runs before Closed, so handlers see IsOpen false and CurrentWrapper null.
        /// </summary>
        public void Close()
        {
            Release();
            Closed?.Invoke(this, null);
        }

        public void GoBack()
        {
            // Same release as Close, but raises Back instead of Closed.
            Release();
            Back?.Invoke(this, null);
        }

        public void Show(IUIWrapper callingWrapper)
        {
            isOpen = true;
            // The parent is activated before StartCoroutine, because a coroutine can't start on an
            // inactive object. It is deactivated again only when the fader reports Hidden.
            containerParent.Activate(true);
            currentWrapper = callingWrapper;
            StartCoroutine(fader.Show());
            // Raised right away, not when the fade-in finishes.
            Shown?.Invoke(this, null);
        }

        public void ClearAll()
        {
            foreach (ISubChoiceButton actionBtn in detailedActionButtons)
            {
                // Remove destroys each button at the end of the frame. The grid then shrinks to
                // the single cancel cell.
                actionBtn.Remove();
            }
            detailedActionButtons.Clear();
            ResizeGrid();
        }

        /// <summary>
        /// Adds a detailed action button to the grid.
        /// </summary>
        /// <param name="detailedActionButton">The detailed action button to add</param>
        public void AddButton(ISubChoiceButton detailedActionButton)
        {
            detailedActionButtons.Add(detailedActionButton);
            ResizeGrid();
        }

        public void OnCombatFinished()
        {
            // Stops any running fade first. Unlike Release, this neither disables hotkeys nor
            // raises Closed or Back.
            StopAllCoroutines();
            ClearAll();
            isOpen = false;
            currentWrapper = null;
        }

        public ActionButton[] GetContainedActionButtons()
        {
            // Only active children are returned, but buttons destroyed earlier in this frame are
            // still included.
            return this.GetComponentsInChildren<ActionButton>();
        }

        private void Awake()
        {
            hotkeyManager = actionChoiceHotkeyManagerFactory.MakeHotkeyManager();
            gridChoiceContainer = GetComponent<GridChoiceContainer>();
            // Cancel goes back to the previous choices rather than closing.
            btnCancel.onClick.AddListener(GoBack);
            detailedActionButtons = new List<ISubChoiceButton>();
            isOpen = false;
            // The parent is deactivated only after a hide fade completes.
            fader.Hidden += Fader_Hidden;
        }

        /// <summary>
        /// Action taken when the container is hidden after being closed.
        /// </summary>
        /// <param name="sender">Who sent the action</param>
        /// <param name="e">Event args</param>
        private void Fader_Hidden(object sender, EventArgs e)
        {
            containerParent.Activate(false);
        }

        private void Release()
        {
            // Hotkeys are disabled first, so none of them fire during the fade-out.
            hotkeyManager.DisableHotkeys(this);
            isOpen = false;
            currentWrapper = null;
            StartCoroutine(fader.Hide());
        }

        /// <summary>
        /// With 3 detailed buttons the grid is sized for 4 cells, and with none it still holds the
        /// cancel button.
        /// </summary>
        private void ResizeGrid()
        {
            // + 1 because of the cancel UI button.
            gridChoiceContainer.Resize(detailedActionButtons.Count + 1);
        }
        
        private void OnValidate()
        {
            
        }
    }
}
