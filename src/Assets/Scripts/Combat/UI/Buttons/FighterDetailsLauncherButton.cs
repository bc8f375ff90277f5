using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Fighters.Details;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Buttons
{
    /// <summary>
    /// Monobehaviour used as a button that handles launching the fighter details.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class FighterDetailsLauncherButton : MonoBehaviour
    {
        /// <summary>
        /// Fighter details screen prefab used to instantiate those details.
        /// </summary>
        [SerializeField]
        [Tooltip("Fighter details screen prefab")]
        private MainFighterDetails detailsPrefab;

        /// <summary>
        /// Actual Unity button
        /// </summary>
        private Button btn;
        /// <summary>
        /// The fighter UI this button is associated with.
        /// </summary>
        private FighterUI fighterUI;

        /// <summary>
        /// Tracks the position of the player while it is inside the fighter details
        /// </summary>
        private FighterUIPositionTracker positionTracker;

        /// <summary>
        /// Initializes the fighter details launcher with the required information.
        /// </summary>
        /// <param name="fighterUI">The fighter UI this button is associated with</param>
        /// <param name="positionTracker">Tracks the player position</param>
        public void InitFighterUI(FighterUI fighterUI, FighterUIPositionTracker positionTracker)
        {
            // InitFighterUI must run before any click, because Launch reads fighterUI without a
            // null check.
            this.fighterUI = fighterUI;
            // The starting visibility matches whether a character is already loaded. The Loaded
            // and Unloaded events keep it in sync from then on.
            if (fighterUI.CurrentCharacter != null)
            {
                ChangeEnabling(true);
            }
            else
            {
                ChangeEnabling(false);
            }
            fighterUI.Loaded += FighterUI_Loaded;
            fighterUI.Unloaded += FighterUI_Unloaded;
            this.positionTracker = positionTracker;
        }

        /// <summary>
        /// Launches the fighter details
        /// </summary>
        public void Launch()
        {
            // Does nothing when no character is loaded, e.g. when Launch is called directly while
            // the button is hidden.
            if (fighterUI.CurrentCharacter != null)
            {
                // A new details screen is created at the scene root on every press.
                MainFighterDetails details = MonoBehaviour.Instantiate<MainFighterDetails>(detailsPrefab);
                details.DisplayCharacter(fighterUI.CurrentCharacter, positionTracker);
            }
        }

        /// <summary>
        /// Earlier start
        /// </summary>
        private void Awake()
        {
            btn = GetComponent<Button>();
            // Subscribed in Awake, so the click handler exists before InitFighterUI is called.
            btn.onClick.AddListener(Launch);
        }

        /// <summary>
        /// On destroy we remove fighter UI events when present
        /// </summary>
        private void OnDestroy()
        {
            // fighterUI stays null if InitFighterUI never ran, so there is nothing to unsubscribe.
            if (fighterUI != null)
            {
                fighterUI.Loaded -= FighterUI_Loaded;
                fighterUI.Unloaded -= FighterUI_Unloaded;
            }
        }


        /// <summary>
        /// Action taken when the fighter UI this button is associated with is loaded.
        /// </summary>
        /// <param name="sender">Who triggered this event</param>
        /// <param name="e">Event args</param>
        private void FighterUI_Loaded(object sender, System.EventArgs e)
        {
            ChangeEnabling(true);
        }

        /// <summary>
        /// Action taken when the fighter UI this button is associated with is unloaded.
        /// </summary>
        /// <param name="sender">Who triggered this event</param>
        /// <param name="e">Event args</param>
        private void FighterUI_Unloaded(object sender, System.EventArgs e)
        {
            ChangeEnabling(false);
        }

        /// <summary>
        /// Changes the enabling of the game object.
        /// </summary>
        /// <param name="enable">Whether to enable the game object or not.</param>
        private void ChangeEnabling(bool enable)
        {
            // Hides the whole object, not only the button's interactivity. The C# event handlers
            // still fire while it is inactive, which lets Loaded show it again.
            gameObject.SetActive(enable);
        }
        
        private void OnValidate()
        {
            
        }
    }
}
