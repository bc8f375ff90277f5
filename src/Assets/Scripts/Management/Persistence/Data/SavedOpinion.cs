/*
 * Saves one opinion as a localization key for its name and an integer score. Both are set only by
 * the constructor.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedOpinion
    {
        [SerializeField] private string nameLocalizationKey;
        /// <summary>
        /// No range is enforced on the score; it is returned exactly as stored.
        /// </summary>
        [SerializeField] private int score;

        public SavedOpinion(string nameLocalizationKey, int score)
        {
            NameLocalizationKey = nameLocalizationKey;
            Score = score;
        }

        public string NameLocalizationKey
        {
            get => nameLocalizationKey;
            private set => nameLocalizationKey = value;
        }

        public int Score
        {
            get => score;
            private set => score = value;
        }
    }
}
