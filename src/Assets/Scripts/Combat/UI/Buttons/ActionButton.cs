using UnityEngine;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Interface.UInput.Triggers;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Combat.UI.Texts;
using UnityEngine.UI;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;

namespace Vellezo.Dorvevan.Combat.UI.Buttons
{
    /// <summary>
    /// Handles action buttons user input and button string content.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ActionButton : MonoBehaviour, ISubChoiceButton
    {
        /// <summary>
        /// Max length of this action button label
        /// </summary>
        [SerializeField]
        [Tooltip("Max length of this action button label.")]
        private int maxLabelLength;

        /// <summary>
        /// Button text
        /// </summary>
        [SerializeField]
        private Text text;
        /// <summary>
        /// Factory used to create the tooltip trigger for this action button
        /// </summary>
        [Space(10)]
        [SerializeField]
        [Tooltip("Factory used to create the tooltip trigger for this action button")]
        private TooltipTriggerFactory tooltipTriggerFactory;

        /// <summary>
        /// The action button
        /// </summary>
        private Button btnAction;

        /// <summary>
        /// Generates all the content to show on the tooltip about this button
        /// </summary>
        private CombatTooltipOpener tooltipOpener;

        /// <summary>
        /// Sets the function to be performed when this action button is pressed.
        /// </summary>
        /// <param name="action">The function to perform</param>
        public void SetAction(UnityEngine.Events.UnityAction action)
        {
            // Clears earlier listeners first, so after repeated calls only the latest action runs
            // on a click. RemoveAllListeners affects only listeners added from code, not ones set
            // in the inspector.
            btnAction.onClick.RemoveAllListeners();
            btnAction.onClick.AddListener(action);
        }

        /// <summary>
        /// Sets the tooltip content opener
        /// </summary>
        /// <param name="newTooltipOpener">The combat tooltip opener</param>
        public void SetTooltipOpener(CombatTooltipOpener newTooltipOpener)
        {
            tooltipOpener = newTooltipOpener;
            // The trigger is added to this button's own game object. The opener is stored first so
            // it exists when it receives the trigger.
            ITooltipTrigger trigger = tooltipTriggerFactory.AddTooltipTrigger(gameObject);
            tooltipOpener.SetTrigger(trigger);
        }

        /// <summary>
        /// Adds a hotkey script for this action button
        /// </summary>
        /// <param name="listener">The base listener</param>
        /// <param name="buttonHotkey">The hotkey assigned to this button</param>
        public void AddHotkeyTrigger(InputListener listener, Hotkey buttonHotkey)
        {
            // We disable this object and enable it again, so that Awake() is executed before
            // OnEnable, which is important because InitBeforeStart executes Awake and OnEnable code.'
            gameObject.SetActive(false);

            // The component is added while the object is inactive, so its Awake and OnEnable wait
            // until the object is reactivated below.
            gameObject.AddComponent<HotkeyButtonKeyTrigger>();
            GetComponent<HotkeyButtonKeyTrigger>().InitBeforeStart(listener, buttonHotkey, GetComponent<Button>());

            // Reactivating runs the new trigger's Awake and then OnEnable, now that its listener
            // and hotkey are set. It also re-runs OnDisable/OnEnable on every other component of
            // this object.
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Set the action button label.
        /// </summary>
        /// <param name="label">Action button label</param>
        public void SetLabel(string label)
        {
            // Cuts the label to maxLabelLength characters. With a limit of 5, "Shoulder" becomes
            // "Shoul". A limit of 0 gives an empty label, and a negative limit makes Substring
            // throw.
            text.text = label.Length > maxLabelLength ? label.Substring(0, maxLabelLength) : label;
        }

        /// <summary>
        /// Sets the color type of this action button
        /// </summary>
        /// <param name="color">The new color</param>
        public void SetBtnColor(Color color)
        {
            // Only the label's text colour changes. The Button's own colour tint is left as it is.
            text.color = color;
        }

        /// <summary>
        /// Adds a text estimate under this action button
        /// </summary>
        /// <param name="estimatePrefab">Prefab of the text estimate</param>
        /// <param name="title">Title of the text estimate</param>
        /// <returns>The instantiated object</returns>
        public ActionEstimate AddTextEstimate(ActionEstimate estimatePrefab, string title)
        {
            // The estimate is parented under the button, so it moves with it and is destroyed with
            // it by Remove.
            ActionEstimate estimate = Instantiate<ActionEstimate>(estimatePrefab, btnAction.transform);
            estimate.InitTitle(title);
            return estimate;
        }

        /// <summary>
        /// Removes this action button
        /// </summary>
        public void Remove()
        {
            // Unity destroys the object at the end of the frame, so it still exists until then.
            Destroy(gameObject);
        }

        /// <summary>
        /// Enables the hotkey option for this action button
        /// </summary>
        public void EnableHotkey()
        {
            ToggleHotkey(true);
        }

        /// <summary>
        /// Disables the hotkey option for this action button
        /// </summary>
        public void DisableHotkey()
        {
            ToggleHotkey(false);
        }

        /// <summary>
        /// Earlier start
        /// </summary>
        private void Awake()
        {
            // btnAction is set only here. SetAction and AddTextEstimate need Awake to have run
            // first.
            btnAction = GetComponent<Button>();
        }

        /// <summary>
        /// Toggles the hotkey of this action button
        /// </summary>
        /// <param name="enable">Whether to enable or not</param>
        private void ToggleHotkey(bool enable)
        {
            // There is no trigger until AddHotkeyTrigger has run, and in that case enabling or
            // disabling does nothing.
            HotkeyButtonKeyTrigger trigger = GetComponent<HotkeyButtonKeyTrigger>();
            if (trigger != null)
            {
                trigger.enabled = enable;
            }
        }
        
        private void OnValidate()
        {
            
        }
    }
}
