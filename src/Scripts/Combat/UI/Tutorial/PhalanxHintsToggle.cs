/*
 * Mirrors the stored phalanx hints preference in a UI Toggle: Start copies the saved value into
 * the Toggle, and each later user change turns the hints on or off through the options wrapper,
 * which is the same preference PhalanxHints clears after showing them.
 */
using Vellezo.Dorvevan.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Tutorial
{
    [RequireComponent(typeof(Toggle))]
    public class PhalanxHintsToggle : MonoBehaviour
    {
        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper = default;

        private Toggle tglActivatePhalanxHints = default;

        private void Awake()
        {
            tglActivatePhalanxHints = GetComponent<Toggle>();
        }

        private void Start()
        {
            // The value is assigned before subscribing, so this initial set causes no write back.
            tglActivatePhalanxHints.isOn = optionsWrapper.IsPhalanxHintsEnabled();
            tglActivatePhalanxHints.onValueChanged.AddListener(PhalanxHintsSettingChanged);
        }

        private void PhalanxHintsSettingChanged(bool value)
        {
            if (value) optionsWrapper.EnablePhalanxHints();
            else optionsWrapper.DisablePhalanxHints();
        }

        private void OnValidate()
        {
        }
    }
}
