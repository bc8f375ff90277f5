using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Management.Persistence.Data;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Dorvevan.GameOver.Points
{
    /// <summary>
    /// Class that animates the score points during the Game Over screen
    /// </summary>
    public class PointsAnimatedAssignment : MonoBehaviour
    {
        /// <summary>
        /// Points from this source are decorations.
        /// </summary>
        [SerializeField]
        private PointsSource decorationsSource;

        /// <summary>
        /// Points from this source are vanquished enemies.
        /// </summary>
        [SerializeField]
        private PointsSource vanquishedSource;

        /// <summary>
        /// Points from this source are rank achievement earning. It is not the rank itself.
        /// </summary>
        [SerializeField]
        private PointsSource rankSource;

        /// <summary>
        /// Points from this source are only valid when player retires the campaign.
        /// It depends on the amount of chests received during a campaign.
        /// </summary>
        [SerializeField]
        private PointsSource retirementSource;

        /// <summary>
        /// Total score display
        /// </summary>
        [SerializeField]
        private UnityEngine.UI.Text txtTotalScore;

        /// <summary>
        /// Duration of the sum to the total score
        /// </summary>
        [Header("Total score animation")]
        [SerializeField]
        [Tooltip("Duration of the sum to the total score")]
        private float sumDuration;

        /// <summary>
        /// Delay before launching the sum of points from a specific source to the total score
        /// </summary>
        [SerializeField]
        [Tooltip("Delay before launching the sum of points from a specific source to the total score")]
        private float sumDelay;

        /// <summary>
        /// Number of increments made during sumDuration
        /// </summary>
        [SerializeField]
        [Tooltip("Number of increments made during sumDuration")]
        private int sumIncrements;

        /// <summary>
        /// Sound made when counting points
        /// </summary>
        [Header("Audio")]
        [SerializeField]
        [Tooltip("Sound made when counting points")]
        private AudioSource pointsCounter;

        /// <summary>
        /// Running total across all four sources. It starts at 0 and is never reset in this class.
        /// </summary>
        private int score;

        /// <summary>
        /// Occurs when assignment is completed
        /// </summary>
        public event EventHandler AssignmentCompleted;

        /// <summary>
        /// Generates the game final score.
        /// </summary>
        /// <param name="player">End game player</param>
        /// <param name="gameOverReason">The game over reason.</param>
        public void GenerateScore(IPlayer player, SavedGameOverReason gameOverReason)
        {
            GameScoreCalculator calculator = new GameScoreCalculator(player);
            EndGameScore finalScore = calculator.CalculateScore(gameOverReason);

            StartCoroutine(AnimateScore(finalScore));
        }

        private IEnumerator AnimateScore(EndGameScore finalScore)
        {
            // Sources are counted one at a time, in this order; each waits for the previous one to
            // finish.
            yield return StartCoroutine(SourceScore(decorationsSource, finalScore.DecorationsScore));
            yield return StartCoroutine(SourceScore(vanquishedSource, finalScore.VanquishedScore));
            yield return StartCoroutine(SourceScore(rankSource, finalScore.RankScore));
            yield return StartCoroutine(SourceScore(retirementSource, finalScore.RetirementScore));

            // Fires only after all four sources, including any skipped zero ones.
            if (AssignmentCompleted == null)
            {
                yield break;
            }

            AssignmentCompleted(this, null);
        }

        /// <summary>
        /// Adds a value to the total points from a source of points
        /// </summary>
        /// <param name="source">The source of the points</param>
        /// <param name="sourcePoints">Amount of points from this source</param>
        /// <returns> Coroutine IEnumerator </returns>
        private IEnumerator SourceScore(PointsSource source, int sourcePoints)
        {
            // A zero source gets no popup, sound or delay and leaves the total unchanged.
            if(sourcePoints == 0)
            {
                yield break;
            }

            source.LaunchPoints(sourcePoints);

            // Counting starts sumDelay seconds after the popup is triggered.
            yield return new WaitForSeconds(sumDelay);

            // Volume is read from the SFX player each time so setting changes apply.
            pointsCounter.volume = AudioPlayerLocator.SfxPlayer.GetVolume();
            pointsCounter.Play();

            float updatingScore = score;
            // Example: 250 points with sumIncrements 10 add 25 per step. With sumIncrements 0 the
            // loop is skipped and the total jumps straight to the end value.
            float pointsIncrement = (float)sourcePoints / sumIncrements;//amount to sum to the total score at each frame of the given total score length

            //SUMS UP THE SCORE SLOWLY, FOR AN ANIMATED EFFECT:
            for (int i = 0; i < sumIncrements; i++)
            {
                updatingScore += pointsIncrement;

                Utils.UIHelper.SetText(txtTotalScore, Mathf.FloorToInt(updatingScore));

                // Each step waits sumDuration / sumIncrements, e.g. 1 s over 10 steps is 0.1 s.
                yield return new WaitForSeconds(sumDuration / sumIncrements);
            }

            // The exact integer replaces the floored float so rounding drift never shows in the
            // final value.
            score += sourcePoints;
            Utils.UIHelper.SetText(txtTotalScore, score);//Sets the end score result to the socre variable

            pointsCounter.Stop();
        }

        private void OnValidate()
        {

        }
    }
}
