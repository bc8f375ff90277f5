/*
 * Keeps a UI Toggle in step with the stored combat tutorial preference: Start copies the saved
 * value into the Toggle cached in Awake, then listens for user changes and writes each one back
 * through the options wrapper.
 */
using Vellezo.Dorvevan.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Tutorial
{
    [RequireComponent(typeof(Toggle))]
    public class CombatTutorialToggle : MonoBehaviour
    {
        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper = default;

        private Toggle tglActivateTutorial = default;

        private void Awake()
        {
            tglActivateTutorial = GetComponent<Toggle>();
        }

        private void Start()
        {
            // isOn is set before the listener is attached, so this first assignment does not
            // trigger a write back to the preference.
            tglActivateTutorial.isOn = optionsWrapper.IsTutorialEnabled();
            tglActivateTutorial.onValueChanged.AddListener(TutorialSettingChanged);
        }

        private void TutorialSettingChanged(bool value)
        {
            if (value) optionsWrapper.EnableTutorial();
            else optionsWrapper.DisableTutorial();
        }

        private void OnValidate()
        {
        }
    }
}
