using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Utils
{
    /// <summary>
    /// Template of a combat message: the short message shown on the combat interface and the longer one written to the combat log.
    /// </summary>
    [CreateAssetMenu(fileName = "CombatMessageTemplate", menuName = "Dorvevan/Combat/Messages/Template")]
    public class CombatMessageTemplate : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Localization key of the message shown on the combat interface")]
        private string basicMessage;

        [SerializeField]
        [Tooltip("Localization key of the message written to the combat log")]
        private string logMessage;

        public string GetLocalizedBasicMessage(ILocalizer translator)
        {
            return translator.LocalizeKey(basicMessage);
        }

        public string GetLocalizedLogMessage(ILocalizer translator)
        {
            return translator.LocalizeKey(logMessage);
        }
    }
}
