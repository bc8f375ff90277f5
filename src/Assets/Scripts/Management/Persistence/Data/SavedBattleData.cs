/*
 * Groups a saved score meter and a saved battle-board choice into one serializable battle record.
 * Both references are taken from the constructor without copying, and the private setters prevent
 * other code from replacing them.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedBattleData
    {
        [SerializeField] private SavedScoreMeter scoreMeter;
        [SerializeField] private SavedBattleBoardChoice battleBoardChoice;

        /// <summary>
        /// Either argument is stored as passed, including null; no check is made here.
        /// </summary>
        public SavedBattleData(SavedScoreMeter scoreMeter, SavedBattleBoardChoice battleBoardChoice)
        {
            ScoreMeter = scoreMeter;
            BattleBoardChoice = battleBoardChoice;
        }

        public SavedScoreMeter ScoreMeter
        {
            get => scoreMeter;
            private set => scoreMeter = value;
        }

        public SavedBattleBoardChoice BattleBoardChoice
        {
            get => battleBoardChoice;
            private set => battleBoardChoice = value;
        }
    }
}
