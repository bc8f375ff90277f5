using UnityEngine;
using System;

namespace Vellezo.Dorvevan.Options 
{
    /// <summary>
    /// Wrapper to access and/or modify the combat options using the internal
    /// user preferences framework provided by Unity.
    /// </summary>
    public class PrefCombatOptionsWrapper : ScriptableObject, ICombatOptionsWrapper
    {
        /// <summary>
        /// The preference keys come from the asset, so each one must be set to a distinct name.
        /// </summary>
        [SerializeField]
        private string tutorialOptionName;
        [SerializeField]
        private string combatSpeedOptionName;
        [SerializeField]
        private string phalanxHintsOptionName;

        public event EventHandler<float> CombatSpeedChanged;

        /// <summary>
        /// Return the current combat speed.
        /// </summary>
        public float CurrentCombatSpeed {
            get {
                // An unset speed reads as 1.0 but is not written back, so HasKey stays false until
                // the setter runs.
                if ( ! PlayerPrefs.HasKey(this.combatSpeedOptionName) ) {
                    return 1.0f;
                }
                return PlayerPrefs.GetFloat(this.combatSpeedOptionName);
            }

            set {
                // The value is stored before the event fires, so listeners that read
                // CurrentCombatSpeed see the new value.
                PlayerPrefs.SetFloat(this.combatSpeedOptionName, value);
                if (this.CombatSpeedChanged == null) {
                    return ;
                }
                this.CombatSpeedChanged(this, value);
            }
        }

        /// <summary>
        /// Return if the tutorial is enabled or not.
        /// </summary>
        public bool IsTutorialEnabled() {
            // On first read the default (enabled) is written, so later HasKey checks find the key.
            if ( ! PlayerPrefs.HasKey(this.tutorialOptionName) ) {
                this.EnableTutorial();
            }
            return PlayerPrefs.GetInt(this.tutorialOptionName) != 0;
        }

        /// <summary>
        /// Disable the tutorial.
        /// </summary>
        public void DisableTutorial() {
            PlayerPrefs.SetInt(this.tutorialOptionName, 0);
        }

        /// <summary>
        /// Enable the tutorial.
        /// </summary>
        public void EnableTutorial() {
            PlayerPrefs.SetInt(this.tutorialOptionName, 1);
        }

        /// <summary>
        /// Return if Phalanx Hints are enabled.
        /// If the hints are not enabled in preferences, the Phalanx Hints
        /// is set to enable by default.
        /// </summary>
        public bool IsPhalanxHintsEnabled() {
            // Same write-on-first-read default as the tutorial flag: hints start enabled.
            if ( ! PlayerPrefs.HasKey(this.phalanxHintsOptionName) ) {
                this.EnablePhalanxHints();
            }
            return PlayerPrefs.GetInt(this.phalanxHintsOptionName) != 0;
        }

        /// <summary>
        /// Enable the Phalanx Hints hints.
        /// </summary>
        public void EnablePhalanxHints() {
            PlayerPrefs.SetInt(this.phalanxHintsOptionName, 1);
        }

        /// <summary>
        /// Disable the Phalanx Hints hints.
        /// </summary>
        public void DisablePhalanxHints() {
            PlayerPrefs.SetInt(this.phalanxHintsOptionName, 0);
        }

        void OnValidate() {
        }
    }
}
