/*
 * Base for action type assets: a ScriptableObject that stores a localization key for the action's
 * name and leaves to subclasses the availability check, UI wrapper creation, tooltip making and AI
 * command weighting. Only the key is held here, and the localized text is looked up through the
 * given localizer on each call to GetLocalizedDescription.
 */
using UnityEngine;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Combat.UI.Wrappers;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.Actions.Commands;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    public abstract class ActionType : ScriptableObject, IActionType
    {
        [SerializeField, Tooltip("Localization key for the action name")] protected string description;

        public string DescriptionLocKey => description;

        public string GetLocalizedDescription(ILocalizer localizer)
        {
            return localizer.LocalizeKey(description);
        }

        public abstract bool IsAvailable(Input.ActionAim actionAim, IContextInfo contextInfo);

        public abstract IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab);

        public abstract ICombatTooltipMaker MakeTooltipMaker();

        public abstract System.Collections.Generic.IEnumerable<WeightedCommand> WeightCommand(Input.ActionAim aim, AISettings aiSettings);

        /// <summary>
        /// Unity calls OnValidate in the editor when serialized values change. It is empty here so
        /// subclasses can override it and chain to base.
        /// </summary>
        protected virtual void OnValidate() { }
    }
}
