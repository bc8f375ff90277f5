/*
 * Writes a character's health, stance and fatigue into three text fields and keeps them current
 * through the stat set's change events. LoadCharacter fills all three first and then subscribes.
 * UnloadCharacter unsubscribes from that same stored character and clears the stance and fatigue
 * texts, so it must follow a LoadCharacter.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Texts
{
    public class TextFighterStatsAdapter : MonoBehaviour, IFighterStatsAdapter
    {
        [SerializeField]
        private Text healthText = null;

        [SerializeField]
        private Text stanceText = null;

        [SerializeField]
        private Text fatigueText = null;

        private ICharacter currentCharacter;

        public void LoadCharacter(ICharacter character)
        {
            currentCharacter = character;

            RefreshHealth();
            RefreshStance();
            RefreshFatigue();

            // Subscribing after the first refresh means the texts show values even before any
            // event fires.
            character.Stats.HealthChanged += Stats_HealthChanged;
            character.Stats.StanceChanged += Stats_StanceChanged;
            character.Stats.FatigueChanged += Stats_FatigueChanged;
        }

        public void UnloadCharacter()
        {
            currentCharacter.Stats.HealthChanged -= Stats_HealthChanged;
            currentCharacter.Stats.StanceChanged -= Stats_StanceChanged;
            currentCharacter.Stats.FatigueChanged -= Stats_FatigueChanged;

            stanceText.text = string.Empty;
            fatigueText.text = string.Empty;

            currentCharacter = null;
        }

        /// <summary>
        /// The handlers ignore the event values and re-read the stats of the stored character, so
        /// each text shows the stat set's value at the time of the event.
        /// </summary>
        private void Stats_HealthChanged(object sender, int e)
        {
            RefreshHealth();
        }

        private void Stats_StanceChanged(object sender, float e)
        {
            RefreshStance();
        }

        private void Stats_FatigueChanged(object sender, EventArgs e)
        {
            RefreshFatigue();
        }

        private void RefreshHealth()
        {
            healthText.text = currentCharacter.Stats.Health.ToString();
        }

        private void RefreshStance()
        {
            // Stance goes through ReadableStance for display, while health and fatigue are written
            // with plain ToString.
            stanceText.text = ReadableValue.ReadableStance(currentCharacter.Stats.Stance);
        }

        private void RefreshFatigue()
        {
            fatigueText.text = currentCharacter.Stats.Fatigue.ToString();
        }

        private void OnValidate()
        {
        }
    }
}
