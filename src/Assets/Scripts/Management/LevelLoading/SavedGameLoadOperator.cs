/*
 * Loads a saved game in two phases around a scene load. OnStart shows the fader and progress bar
 * and restores player, inventory, dialogue and decoration data. MarkProgress forwards scene-load
 * progress to the bar. OnFinish restores turn runner and battle data, then fades out.
 * StartedLoading and FinishedLoading frame the whole sequence, and InitGameDataLoader and
 * SetSavedGame must both be called before loading starts.
 */
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Persistence;
using Vellezo.Dorvevan.Management.Persistence.Data;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.LevelLoading
{
    // * OnStart is called before the scene is loaded
    // * OnFinish is called after the scene is loaded..

    public class SavedGameLoadOperator : MonoBehaviour, ILoadOperator
    {
        [SerializeField]
        PlainFader fader;

        [SerializeField]
        LoadingSlider progressBar;

        [Space(10)]
        [Header("Loading phase labels")]

        [SerializeField]
        string startPhaseLabel;
        [SerializeField]
        string sceneLoadingPhaseLabel;
        [SerializeField]
        string finishPhaseLabel;

        SavedGame savedGame;
        bool loading;
        IGameDataLoader gameDataLoader;

        public event EventHandler StartedLoading;
        public event EventHandler FinishedLoading;

        public void InitGameDataLoader(IGameDataLoader dataLoader)
        {
            gameDataLoader = dataLoader;
        }

        /// <summary>
        /// The loading flag is true only while OnFinish runs, so a new saved game is refused only
        /// during that final phase and accepted at any other time.
        /// </summary>
        public bool SetSavedGame(SavedGame savedGame)
        {
            if (loading)
                return false;

            this.savedGame = savedGame;

            return true;
        }

        public IEnumerator OnStart()
        {
            // warn other classes that the load system is working
            if (StartedLoading != null)
                StartedLoading(this, null);

            progressBar.ResetProgress();
            progressBar.ChangeLabelText(TranslationLocator.Translator.LocalizeKey(startPhaseLabel));

            // some operations on the middle-scene before this one is fully loaded (fadeout and eventual feedback to the user)
            fader.InstantFullyVisible();

            // Each yield gives up one frame, so the label and progress bar can redraw between data
            // steps.
            yield return null;

            gameDataLoader.LoadPlayerData(savedGame.SavedPlayer);
            // The four data steps move the bar to fixed values: 0.3, 0.6, 0.9 and finally 1.
            progressBar.SetProgress(0.3f);
            yield return null;

            gameDataLoader.LoadInventoryData(savedGame.PlayerInventory);
            progressBar.SetProgress(0.6f);
            yield return null;

            gameDataLoader.LoadDialogueData(savedGame);
            progressBar.SetProgress(0.9f);
            yield return null;

            gameDataLoader.LoadDecorationData(savedGame.DecorationsCase);
            progressBar.SetProgress(1f);
            yield return null;

            // The label changes before the scene itself loads; from then on MarkProgress
            // overwrites the bar with the scene load's progress.
            progressBar.ChangeLabelText(TranslationLocator.Translator.LocalizeKey(sceneLoadingPhaseLabel));
        }

        public void MarkProgress(float percent)
        {
            progressBar.SetProgress(percent);
        }

        public IEnumerator OnFinish()
        {
            // fade in when load ends
            loading = true;
            progressBar.ChangeLabelText(TranslationLocator.Translator.LocalizeKey(finishPhaseLabel));
            // The bar is reset for the finishing phase, so it starts again from zero after showing
            // the scene load's progress.
            progressBar.ResetProgress();
            yield return null;

            // These two restores run only in OnFinish, after the scene load has completed, unlike
            // the four data steps in OnStart.
            gameDataLoader.LoadTurnRunnerData(savedGame.TurnRunnerData);
            gameDataLoader.LoadBattleData(savedGame.BattleData);

            progressBar.SetProgress(1f);
            yield return null;
            // Fading to alpha 0 reveals the loaded scene, and only after the fade does loading
            // clear and FinishedLoading fire.
            yield return StartCoroutine(fader.Fade(0));
            loading = false;

            // warn other classes that the load system is working again
            if (FinishedLoading != null)
                FinishedLoading(this, null);
        }

        private void OnValidate()
        {
        }
    }
}
