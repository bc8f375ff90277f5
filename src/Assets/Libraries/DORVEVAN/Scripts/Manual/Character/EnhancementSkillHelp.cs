/*
 * Shows an alert that explains a skill enhancement. Each public entry point picks a localized
 * message and two numbers: the player's starting skill and that skill raised by the enhancement's
 * bonus. It hands them to ShowHelp, which translates the message, puts both decorated numbers into
 * their placeholders and dispatches the result as an alert. All the data comes from inspector-set
 * fields.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Class in charge of showing a detailed skill explanation during enhancement.
    /// </summary>
    public class EnhancementSkillHelp : MonoBehaviour
    {
        [SerializeField] private string swordMessageLocKey;
        [SerializeField] private string shieldMessageLocKey;

        /// <summary>
        /// Marker strings inside the localized message; SetParam replaces each one with its
        /// decorated number.
        /// </summary>
        [SerializeField] private string enhancedValPlaceholder;
        [SerializeField] private string baseValPlaceholder;

        [Space(10)]

        [SerializeField]
        private SkillsData playerInitialSkills;

        [SerializeField]
        private SkillsEnhancementData enhancementData;

        [SerializeField]
        private Common.UI.NoticeEmbellisher valueEmbellisher;

        public void ShowNatSwordsmanHelp()
        {
            // For example, a starting ShortSword of 3 and a bonus of 2 give a base of 3 and an
            // enhanced value of 5.
            ShowHelp(swordMessageLocKey, playerInitialSkills.ShortSword, enhancementData.NaturalSwordsman.Bonus + playerInitialSkills.ShortSword);
        }

        public void ShowShieldMasterHelp()
        {
            ShowHelp(shieldMessageLocKey, playerInitialSkills.Shield, enhancementData.ShieldMaster.Bonus + playerInitialSkills.Shield);
        }

        private void ShowHelp(string messageLocKey, int baseVal, int enhancedVal)
        {
            ILocalizer translator = TranslationLocator.Translator;
            string text = translator.LocalizeKey(messageLocKey);

            // Set enhanced version
            string enhancedVersion = valueEmbellisher.DecorateText(enhancedVal.ToString());
            // The enhanced value goes in first and the base second, and each SetParam works on the
            // text the previous step returned.
            text = translator.SetParam(text, enhancedValPlaceholder, enhancedVersion);

            // Set base version
            string baseVersion = valueEmbellisher.DecorateText(baseVal.ToString());
            text = translator.SetParam(text, baseValPlaceholder, baseVersion);

            // Only the fully filled text reaches the alert.
            AlertDispatcher.Dispatch(text);
        }

        private void OnValidate()
        {
        }
    }
}
