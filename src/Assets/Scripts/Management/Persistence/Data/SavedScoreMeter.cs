/*
 * Saves a score and a credit count as two independent integers, set only by the constructor.
 * Nothing here relates one value to the other.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedScoreMeter
    {
        [SerializeField] private int score;
        [SerializeField] private int credits;

        /// <summary>
        /// Neither value is checked, so negative numbers are stored as given.
        /// </summary>
        public SavedScoreMeter(int score, int credits)
        {
            Score = score;
            Credits = credits;
        }

        public int Score
        {
            get => score;
            private set => score = value;
        }

        public int Credits
        {
            get => credits;
            private set => credits = value;
        }
    }
}
