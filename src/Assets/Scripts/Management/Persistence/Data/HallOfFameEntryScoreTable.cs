/*
 * Holds the four parts of a hall-of-fame score as Unity-serialized integers, along with a total
 * derived from them that is not saved itself. The total is computed in the constructor and again
 * after Unity deserializes the object, so a loaded entry gets its sum back without storing it. The
 * four properties read and write the backing fields directly.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class HallOfFameEntryScoreTable : ISerializationCallbackReceiver
    {
        [SerializeField] private int vanquishedScore;
        [SerializeField] private int decorationsScore;
        [SerializeField] private int rankScore;
        [SerializeField] private int moneyScore;

        /// <summary>
        /// Has no SerializeField attribute, so it is left out of saved data and has to be rebuilt
        /// by RefreshTotalScore.
        /// </summary>
        private int totalScore;

        public HallOfFameEntryScoreTable(int vanquishedScore, int decorationsScore, int rankScore, int moneyScore)
        {
            VanquishedScore = vanquishedScore;
            DecorationsScore = decorationsScore;
            RankScore = rankScore;
            MoneyScore = moneyScore;

            RefreshTotalScore();
        }

        public int VanquishedScore
        {
            get => vanquishedScore;
            set => vanquishedScore = value;
        }

        public int DecorationsScore
        {
            get => decorationsScore;
            set => decorationsScore = value;
        }

        public int RankScore
        {
            get => rankScore;
            set => rankScore = value;
        }

        public int MoneyScore
        {
            get => moneyScore;
            set => moneyScore = value;
        }

        public int TotalScore => totalScore;

        /// <summary>
        /// Unity calls this after filling the serialized fields; recomputing here restores the
        /// total, which was never written out.
        /// </summary>
        public void OnAfterDeserialize()
        {
            RefreshTotalScore();
        }

        /// <summary>
        /// Nothing needs preparing before saving, but the interface requires both callbacks.
        /// </summary>
        public void OnBeforeSerialize()
        {
        }

        /// <summary>
        /// Plain sum of the four parts: for example, 3 vanquished, 5 decorations, 2 rank and 10
        /// money give a total of 20.
        /// </summary>
        private void RefreshTotalScore()
        {
            totalScore = VanquishedScore + DecorationsScore + RankScore + MoneyScore;
        }
    }
}
