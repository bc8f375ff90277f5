/*
 * Saves two flags about the battle board: whether the battle is over and whether a promotion was
 * processed. Both are set only through the constructor, because the setters are private.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedBattleBoardChoice
    {
        [SerializeField] private bool battleIsOver;
        [SerializeField] private bool processedPromotion;
    
        /// <summary>
        /// The two flags are independent; nothing here ties ProcessedPromotion to BattleIsOver.
        /// </summary>
        public SavedBattleBoardChoice(bool battleIsOver, bool processedPromotion)
        {
            BattleIsOver = battleIsOver;
            ProcessedPromotion = processedPromotion;
        }

        public bool BattleIsOver
        {
            get => battleIsOver;
            private set => battleIsOver = value;
        }

        public bool ProcessedPromotion
        {
            get => processedPromotion;
            private set => processedPromotion = value;
        }
    }
}
