/*
 * Shows a run of phalanx hints one time: when the combat UI reports it is prepared for action in a
 * phalanx fight and the hints preference is on, each configured key is localized and sent as an
 * alert, and then the preference is switched off.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Options;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Tutorial
{
    public class PhalanxHints : MonoBehaviour
    {
        [SerializeField]
        private CombatUI combatUI = default;
        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper = default;

        [SerializeField,Space(10)]
        private string[] phalanxHintParts = default;

        [SerializeField,Space(10), Tooltip("The hint message is shown for at least this number of seconds")]
        private float showMessageMinTime = default;

        private void Awake()
        {
            combatUI.PreparedForAction += CombatUI_PreparedForAction;
        }

        private void CombatUI_PreparedForAction(object sender, IContextInfo e)
        {
            if (e.CombatType == CombatType.VsPhalanx && optionsWrapper.IsPhalanxHintsEnabled())
            {
                ILocalizer translator = TranslationLocator.Translator;
                // Keys are sent in array order, and each stays on screen for at least
                // showMessageMinTime seconds; an empty array sends nothing but still turns the
                // hints off.
                foreach (string msgKey in phalanxHintParts)
                {
                    AlertDispatcher.Dispatch(translator.LocalizeKey(msgKey), null, showMessageMinTime);
                }
                // After this the hints are skipped in later phalanx fights until the preference is
                // turned back on.
                optionsWrapper.DisablePhalanxHints();
            }
        }

        private void OnValidate()
        {
        }
    }
}
