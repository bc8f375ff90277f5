/*
 * Connects a field level's turn runner to the game persistence service. It registers itself on
 * Awake so that saves and loads can reach the turn runner's data, and it unregisters on OnDestroy;
 * loading and saving only forward to the turn runner.
 */
using Vellezo.Dorvevan.Lull.Turns;
using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence
{
    public class LullPersistence : MonoBehaviour
    {
        [SerializeField]
        private TurnRunner turnRunner;

        public void LoadData(SavedTurnRunner savedData)
        {
            turnRunner.LoadData(savedData);
        }

        public SavedTurnRunner GetSaveData()
        {
            return turnRunner.GetSaveData();
        }


        private void Awake()
        {
            GameManagementLocator.GamePersistence.RegisterLullPersistence(this);
        }

        /// <summary>
        /// Clearing the registration makes later saves leave out the turn runner data instead of
        /// reaching this destroyed component.
        /// </summary>
        private void OnDestroy()
        {
            GameManagementLocator.GamePersistence.UnRegisterLullPersistence();
        }

        private void OnValidate()
        {
            this.ValidateRefAsFromLull(ref turnRunner);
        }
    }
}
