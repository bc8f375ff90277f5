/*
 * Drives the battle board's two buttons and the hand-off from a battle to the next lull scene.
 * Awake wires the buttons and shows Continue, and InitBoardChoice must supply the battle narration
 * and the lull scene name. Ending the battle first runs the score meter's after-battle rewards,
 * with quit-saving blocked. When the meter reports completion it attempts a promotion, which then
 * leads to the lull. Its two flags are saved and restored, so after a reload with the promotion
 * already processed, ending the battle goes straight to the lull.
 */
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Battle.Score;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.Training;
using Vellezo.Dorvevan.Characters.UI;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Lull.Recovery;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Rng;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters.Ranks.Promotion;

namespace Vellezo.Dorvevan.Battle
{
    public class BattleBoardChoice : MonoBehaviour
    {
        [Header("Buttons")]
        [SerializeField]
        private Button btnContinue;
        [SerializeField]
        private Button btnEndBattle;

        [Header("After battle evaluation")]
        [SerializeField]
        private ScoreMeter scoreMeter;
        [SerializeField]
        private PromotionRegulatorFactory promotionRegulatorFactory;
        [SerializeField]
        private DecorationAwardedDisplay decorationAwardDisplayPrefab;

        [Space(10)]
        [SerializeField]
        private OnQuitSaver quitSaver;

        [Header("Health recovery settings")]
        [SerializeField]
        private HealthRecoverySettings healthRecoverySettings;

        private Narration battleHub;
        private string nextLullScene;
        private bool battleIsOver;
        private bool processedPromotion;

        public bool BattleIsOver
        {
            get => battleIsOver;
            // Only one button is visible at a time: Continue while the battle runs, End Battle
            // once it is over.
            set
            {
                battleIsOver = value;
                btnContinue.gameObject.SetActive(!battleIsOver);
                btnEndBattle.gameObject.SetActive(battleIsOver);
            }
        }

        public void InitBoardChoice(Narration battleHub, string nextLullScene)
        {
            this.battleHub = battleHub;
            this.nextLullScene = nextLullScene;
        }

        public SavedBattleBoardChoice GetSaveData()
        {
            return new SavedBattleBoardChoice(BattleIsOver, processedPromotion);
        }

        public void LoadData(SavedBattleBoardChoice savedData)
        {
            BattleIsOver = savedData.BattleIsOver;
            processedPromotion = savedData.ProcessedPromotion;
        }

        private void Awake()
        {
            btnContinue.onClick.AddListener(ContinueBattle);
            btnEndBattle.onClick.AddListener(EndBattleRequest);
            BattleIsOver = false;
            processedPromotion = false;
        }

        private void ContinueBattle()
        {
            // Before InitBoardChoice has been called there is no narration, and Continue does
            // nothing.
            if (battleHub is null) return;
            battleHub.StartNarration();
        }

        private void ScoreMeter_Fullfilled(object sender, System.EventArgs e)
        {
            // Unsubscribing here means the handler runs once per end request even if the meter
            // raises Fullfilled again.
            scoreMeter.Fullfilled -= ScoreMeter_Fullfilled;
            // Saving on quit is blocked from the end request until rewards finish, so a quit
            // during the reward alerts does not store a half-processed state.
            quitSaver.CanSaveNow = true;
            ProcessPromotion();
        }

        private void EndBattleRequest()
        {
            // The first end request processes rewards and promotion; once processedPromotion is
            // true, a later request (for example after loading a save) skips them.
            if (!processedPromotion) {
                quitSaver.CanSaveNow = false;
                scoreMeter.Fullfilled += ScoreMeter_Fullfilled;
                scoreMeter.ProcessAfterBattle(PlayerLocator.GetPlayer(), 
                    new SimilAlertDecorationFeedback(decorationAwardDisplayPrefab), TranslationLocator.Translator);
            } else {
                GotToNextLull();
            }
        }

        private void ProcessPromotion()
        {
            PromotionRegulator regulator = promotionRegulatorFactory.MakePromotionRegulator();
            // GotToNextLull is handed to the regulator as its completion callback, so the scene
            // change waits for the promotion step.
            regulator.AttemptPromotion(PlayerLocator.GetPlayer(), GotToNextLull);
            processedPromotion = true;
        }

        private void GotToNextLull()
        {
            // Player activity counters are reset and health is recovered before the scene load, so
            // the lull starts with the post-battle state.
            PlayerLocator.GetPlayer().ActivityTracker.ResetAll();
            PlayerLocator.GetPlayer().Stats.RecoverHealthAfterBattle(healthRecoverySettings.RecoveryCoeffAfterBattle);
            GameManagementLocator.SceneChanger.LoadScene(nextLullScene);
        }

        private void OnValidate() {}
    }
}
