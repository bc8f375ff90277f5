/*
 * Links a scene's score meter and board choice to game persistence. It registers itself in Awake
 * and unregisters in OnDestroy. LoadData restores both parts from a saved battle record, and
 * GetSaveData packs their current state into a new one. Awake reads GameManagementLocator, so a
 * persistence instance must already be provided there.
 */
using Vellezo.Dorvevan.Battle;
using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence
{
    public class BattlePersistence : MonoBehaviour
    {
        [SerializeField]
        Battle.Score.ScoreMeter scoreMeter;

        [SerializeField]
        BattleBoardChoice boardChoice;
        
        public void LoadData(SavedBattleData savedData)
        {
            scoreMeter.LoadData(savedData.ScoreMeter);
            boardChoice.LoadData(savedData.BattleBoardChoice);
        }

        public SavedBattleData GetSaveData()
        {
            return new SavedBattleData(scoreMeter.GetSaveData(), boardChoice.GetSaveData());
        }

        void Awake()
        {
            GameManagementLocator.GamePersistence.RegisterBattlePersistence(this);
        }

        void OnDestroy()
        {
            GameManagementLocator.GamePersistence.UnRegisterBattlePersistence();
        }

        private void OnValidate()
        {
        }
    }
}
