/*
 * Attaches a tooltip trigger to a GameObject, picking hover or press by whether touch is in use.
 * Hover mode adds a HoverTooltipTrigger component with the configured delay. Press mode
 * instantiates the press trigger prefab as a child of the object.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips 
{
    /// <summary>
    /// Create specific ITooltipTriggers depending on the platform and context.
    /// </summary>
    public class TooltipTriggerFactory : ScriptableObject 
    {
        [SerializeField]
        [Tooltip("Delay for hover triggers")]
        private float hoverDelay;
        [SerializeField]
        [Tooltip("The UI element used to interact with the press tooltip trigger")]
        private PressTooltipTrigger pressTooltipTriggerPrefab;

        public ITooltipTrigger AddTooltipTrigger(GameObject go) 
        {
            if (TooltipModeChooser.HasHoverMode()) {
                HoverTooltipTrigger trigger = go.AddComponent<HoverTooltipTrigger>();
                trigger.SetDelay(this.hoverDelay);
                return trigger;
            } else {
                PressTooltipTrigger trigger = Instantiate(
                        pressTooltipTriggerPrefab, 
                        parent: go.transform);
                // The press trigger is returned inactive, so it stays hidden until something
                // activates it.
                trigger.gameObject.SetActive(false);
                return trigger;
            }
        }

        void OnValidate() 
        {
        }
    }
}
