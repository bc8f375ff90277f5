/*
 * Decides at game over whether the finished character enters the hall of fame, and where the game
 * goes next. GenerateHallOfFameEntry builds an entry from the player and asks a producer backed by
 * the serializer to store it if it qualifies. It then erases the saved game and, for a won or
 * retired run that was not a duplicate, raises LegitWinnerScore with the score.
 * HandleAfterGameOverScreen later reads the outcome kept in fields to load either the hall of fame
 * or the main menu, and shows a delayed alert after a duplicate. ResetEntry clears that state, and
 * Awake calls it.
 */
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.Records;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.GameOver;
using Vellezo.Dorvevan.HallOfFame.Exceptions;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Management.Persistence;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using System;
using System.Collections;
using UnityEngine;
using static Vellezo.Dorvevan.Utils.LocalizationUtils;
using static Vellezo.Dorvevan.Utils.SceneUtils;

namespace Vellezo.Dorvevan.HallOfFame
{
    public class PlayerHallOfFameHandler : MonoBehaviour
    {
        [SerializeField]
        private HallOfFameSerializer hallOfFameSerializer = default;

        [SerializeField]
        private SceneField mainMenuScene = default;

        [SerializeField]
        private SceneField hallOfFameScene = default;


        [SerializeField]
        private string duplicateError = default;

        /// <summary>
        /// Seconds the duplicate alert waits after the scene load starts; WaitForSecondsRealtime
        /// ignores Time.timeScale.
        /// </summary>
        [SerializeField]
        private float alertDuplicateDelay = default;

        /// <summary>
        /// State from the last GenerateHallOfFameEntry call, read later by IsHallofFameEntry and
        /// HandleAfterGameOverScreen.
        /// </summary>
        private HallOfFameEntry hofEntry;
        private bool madeIntoTheHall = default;
        private bool hadDuplicateEntry = default;
        
        /// <summary>
        /// Created in Start, so GenerateHallOfFameEntry must not run before this component's Start,
        /// or the Enforce call meets a null reference.
        /// </summary>
        private IGameOverEnforcer gameDeleter = default;

        /// <summary>
        /// Raised with the entry score only for Won or Retired runs not rejected as duplicates; a
        /// run that merely failed to qualify still raises it.
        /// </summary>
        public event EventHandler<int> LegitWinnerScore;

        public void ResetEntry()
        {
            hofEntry = null;
            madeIntoTheHall = false;
            hadDuplicateEntry = false;
        }

        public void GenerateHallOfFameEntry(Characters.IPlayer player, SavedGameOverReason gameOverReason,
                                            string gameOverDescriptionLocKey)
        {
            // Cleared first so a flag left from an earlier run cannot send this one to the
            // duplicate alert.
            hadDuplicateEntry = false;
            HallOfFameEntryFactory factory = new HallOfFameEntryFactory();
            hofEntry = factory.MakeEntry(player, gameOverReason, gameOverDescriptionLocKey);


            HallOfFameProducer hofProducer = new HallOfFameProducer(hallOfFameSerializer);
            try
            {
                madeIntoTheHall = hofProducer.AddEntryIfQualify(hofEntry);
                
            }
            catch(ExistingEntryException ex)
            {
                // A duplicate is logged, not rethrown; the run then counts as not entering the
                // hall, and HandleAfterGameOverScreen will show the alert.
                Debug.LogWarning(ex.Message);
                madeIntoTheHall = false;
                hadDuplicateEntry = true;
            }
            // The saved game is erased whatever the outcome, including after a duplicate.
            gameDeleter.Enforce();
            if (!hadDuplicateEntry)
            {
                if(gameOverReason == SavedGameOverReason.Won ||
                   gameOverReason == SavedGameOverReason.Retired)
                {
                    LegitWinnerScore?.Invoke(this, hofEntry.Score);
                }
            
            }
        }

        /// <summary>
        /// Matches by timestamp alone; with no entry generated since the last reset it returns
        /// false.
        /// </summary>
        public bool IsHallofFameEntry(long entryTimestamp)
        {
            if(hofEntry == null)
            {
                return false;
            }

            return hofEntry.Timestamp == entryTimestamp;
        }

        public void HandleAfterGameOverScreen()
        {

            // Loads the hall of fame scene only when the entry was stored, otherwise the main
            // menu.
            GameManagementLocator.SceneChanger.LoadScene(
                           madeIntoTheHall? hallOfFameScene.SceneName 
                                         : mainMenuScene.SceneName);
            if (hadDuplicateEntry)
            {
                StartCoroutine(AlertDuplicate());
                // Reset after the coroutine starts so a second call does not alert twice.
                hadDuplicateEntry = false;
            }
        }

        /// <summary>
        /// Builds a new maker over the same serializer on every call and returns its result.
        /// </summary>
        public string GenerateNewScrt()
        {
            Characters.IScrtMaker scrtMaker = new Characters.ScrtMaker(hallOfFameSerializer);
            return scrtMaker.GenerateScrt();
        }
        private void Awake()
        {
            ResetEntry();
        }

        private void Start()
        {
            gameDeleter = new GameEraser(GameManagementLocator.GamePersistence);
        }

        private IEnumerator AlertDuplicate()
        {
            yield return new WaitForSecondsRealtime(alertDuplicateDelay);
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(duplicateError));

        }

        private void OnValidate()
        {
            Validate(mainMenuScene, nameof(mainMenuScene), this);
            Validate(hallOfFameScene, nameof(hallOfFameScene), this);
        }

    }
}
