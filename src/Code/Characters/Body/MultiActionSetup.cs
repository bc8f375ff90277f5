/*
 * A serializable block of three quickness difficulty settings that is embedded in each body-type
 * asset and exposed read-only through IMultiActionSetup. The body types call its OnValidate from
 * their own OnValidate.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    [Serializable]
    public class MultiActionSetup : IMultiActionSetup
    {
        [Tooltip("Quickness difficulty check to perform a second round action")]
        [SerializeField]
        int quicknessSecondDifficulty;

        [Tooltip("Quickness difficulty check to perform a second round action")]
        [SerializeField]
        int quicknessMissActionDifficulty;

        [Tooltip("Quickness difficulty check decrease after each missed (i.e. skipped) round action.")]
        [SerializeField]
        int lessenedDifficultyDecrease;


        #region IMultiActionSetup

        /// <summary>
        /// All three getters return the inspector values as stored, with no clamping or validation.
        /// </summary>
        public int QuicknessSecondDifficulty
        {
            get
            {
                return this.quicknessSecondDifficulty;
            }
        }

        public int QuicknessMissActionDifficulty
        {
            get
            {
                return this.quicknessMissActionDifficulty;
            }
        }

        public int LessenedDifficultyDecrease
        {
            get
            {
                return this.lessenedDifficultyDecrease;
            }
        }

        public void OnValidate()
        {
        }

        #endregion
    }
}
