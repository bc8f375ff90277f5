using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.GameOver.Points;
using Vellezo.Dorvevan.GameOver.UI;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Interface.Localization;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.GameOver
{
    /// <summary>
    /// Handles game over menu UI and performs the logic behind the game over.
    /// </summary>
    /// <remarks>
    /// Unity Awake
    /// </remarks>
    public class GameOverMaster : MonoBehaviour
    {
        /// <summary>
        /// Handles overall flow of Game Over screen events
        /// </summary>
        [SerializeField]
        private GameOverScreen gameOverScreen;

        /// <summary>
        /// Handles information display (player name, rank on lost the game and score)
        /// </summary>
        [SerializeField]
        private GameOverDisplay infoDisplay;

        /// <summary>
        /// Handles points count on Game Over Screen
        /// </summary>
        [SerializeField]
        private PointsAnimatedAssignment pointsAssigner;

        /// <summary>
        /// Handles exit button UI controller
        /// </summary>
        [Space(10)]
        [SerializeField]
        private Button buttonClose;

        private IPlayer player;
        private SavedGameOverReason gameOverReason;

        /// <summary>
        /// Listeners are attached here, before InitGameOver, whether the object is spawned or
        /// placed in the scene.
        /// </summary>
        private void Awake()
        {
            buttonClose.onClick.AddListener(ShutDown);
            gameOverScreen.PlayScreenCompleted += GameOverScreen_PlayScreenCompleted;
            pointsAssigner.AssignmentCompleted += PointsAssigner_AssignmentCompleted;
        }

        /// <summary>
        /// Mirrors the Awake subscriptions so the screen and assigner stop calling handlers on a
        /// destroyed object.
        /// </summary>
        private void OnDestroy()
        {
            gameOverScreen.PlayScreenCompleted -= GameOverScreen_PlayScreenCompleted;
            pointsAssigner.AssignmentCompleted -= PointsAssigner_AssignmentCompleted;
        }

        /// <summary>
        /// Second stage: scoring starts only after the screen has faded back in.
        /// </summary>
        private void GameOverScreen_PlayScreenCompleted(object sender, EventArgs e)
        {
            pointsAssigner.GenerateScore(player, gameOverReason);
        }

        /// <summary>
        /// Final stage: the close button appears only once all points are counted.
        /// </summary>
        private void PointsAssigner_AssignmentCompleted(object sender, EventArgs e)
        {
            UnlockClose();
        }

        /// <summary>
        /// Transitions the game to the gameover screen and enforces game over logic.
        /// </summary>
        public void InitGameOver(SavedGameOverReason gameOverReason)
        {
            // Hidden first so the player cannot close before the sequence ends.
            LockClose();

            // Player and reason are kept because the scoring handler runs later, after the screen
            // coroutine.
            player = PlayerLocator.GetPlayer();
            this.gameOverReason = gameOverReason;

            FillInfo(player);

            // Enforcers are not run here; PlayScreen calls them after its first fade.
            EnforcersContainer enforcersContainer = new EnforcersContainer();
            IGameOverEnforcer enforcer = new OverallGameOverEnforcer(enforcersContainer.Enforcers);

            StartCoroutine(gameOverScreen.PlayScreen(enforcer));
        }

        private void FillInfo(IPlayer player)
        {
            infoDisplay.SetPlayerName(player.CharName);
            infoDisplay.SetRank(TranslationLocator.Translator.LocalizeKey(player.Rank.CurrentRankNameLocalizationKey));

            int score = 0;
            infoDisplay.SetScore(score);
        }

        /// <summary>
        /// Shuts down the current gameover instance.
        /// Strictly for use on Unity UI buttons. Use <code>Destroy()</code> elsewhere.
        /// </summary>
        private void ShutDown()
        {
            // The player is notified before the object is destroyed.
            PlayerLocator.GetPlayer().HandleGameOverScreenClose();

            Destroy(gameObject);
        }

        private void LockClose()
        {
            buttonClose.gameObject.SetActive(false);
        }

        private void UnlockClose()
        {
            buttonClose.gameObject.SetActive(true);
        }

        private void OnValidate()
        {
        }
    }
}
